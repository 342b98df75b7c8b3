// Stand-in for the ADO COM library (ADODB), which is not on these machines: frmMain's constructor
// takes a Connection and reads its connection string, and nothing more is used.
namespace ADODB
{
	public class Connection
	{
		public string ConnectionString { get; set; }
	}
}

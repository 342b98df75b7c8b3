// Stand-in for the ADO COM library (ADODB), which is not on these machines: frmMain's constructor
// takes a Connection and reads its connection string, and nothing more is used.
namespace ADODB
{
	public interface _Connection
	{
		string ConnectionString { get; set; }
	}

	public class Connection : _Connection
	{
		public string ConnectionString { get; set; }
	}
}

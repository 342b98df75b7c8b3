using System.Windows.Forms;

namespace Exp2ZALDAZO
{
	/// <summary>
	/// Okno wyboru z listy, które wypełnia ControlTools.UpdateListViewSelectForm.
	/// </summary>
	public class frmSelect : Form
	{
	}
}

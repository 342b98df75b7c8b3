using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dalrilin
{
	/// <summary>
	/// DataGrid over a DataView that owns the column styles, as Grid does; its hook gets the column
	/// style being drawn instead of a DataColumn.
	/// </summary>
	public class GridView : DataGrid
	{
		public delegate void ColumnPaintCtrlHandler(object sender, ColumnPaintCtrlArgs args);

		public class ColumnPaintCtrlArgs
		{
			public string strval;
			public Font font;
			public Brush draw;
			public StringFormat format;
			public object[] data;
			public GridView grid;
			public DataGridColumnStyle style;
		}

		public ColumnPaintCtrlHandler ColumnPaintCtrl;
		public bool Selectable = true;
		public string RegisterPrefsPath;
		private DataView m_dataView;

		public int RowHeight
		{
			get { return PreferredRowHeight; }
			set { PreferredRowHeight = value; }
		}

		/// <summary>
		/// The rows the grid shows. Setting it binds the grid and puts the stored widths back on the
		/// columns.
		/// </summary>
		public DataView dataView
		{
			get { return m_dataView; }
			set
			{
				m_dataView = value;
				DataSource = value;
				Grid.LoadWidths(this, RegisterPrefsPath);
			}
		}
	}
}

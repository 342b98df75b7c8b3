using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalrilin
{
	/// <summary>
	/// DataGrid that owns the column styles: their row height, the selection, the hook that may change
	/// a cell's text and look before it is drawn, and the registry key of their widths. Its hook gets
	/// the DataColumn of the table the grid is connected to.
	/// </summary>
	public class Grid : DataGrid
	{
		public delegate void ColumnPaintCtrlHandler(object sender, ColumnPaintCtrlArgs args);

		public class ColumnPaintCtrlArgs
		{
			public string strval;
			public Font font;
			public Brush draw;
			public StringFormat format;
			public object[] data;
			public DataColumn column;
			public Grid grid;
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

		public DataTable Connection
		{
			get { return m_dataView.Table; }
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
				LoadWidths(this, RegisterPrefsPath);
			}
		}

		/// <summary>
		/// Sets each column style to the width stored under A_strPath for its header text, if any.
		/// </summary>
		internal static void LoadWidths(DataGrid A_grid, string A_strPath)
		{
			if (A_strPath == null || A_strPath == "")
				return;
			RegistryKey RK = Registry.CurrentUser.OpenSubKey(A_strPath);
			if (RK == null)
				return;
			foreach (DataGridTableStyle ts in A_grid.TableStyles)
				foreach (DataGridColumnStyle cs in ts.GridColumnStyles)
				{
					object width = RK.GetValue(cs.HeaderText);
					if (width != null)
						cs.Width = Convert.ToInt32(width);
				}
			RK.Close();
		}
	}
}

/*
 * Paints a read-only DataGrid column that turns a small integer code into a name from the NamesTab
 * table, optionally wrapped through a composite format string. The constructors measure every name
 * in the column font to fix the preferred size. They may also grow the owner's height to fit the
 * tallest name. Each paint fills a background for the selected, odd or even row. It then looks the
 * value up in NamesTab and lets the owner's ColumnPaintCtrl callback adjust the result before
 * drawing. Width changes are clamped to a minimum taken from the header text and saved to the
 * registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalrilin
{
	public class EnumColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Minimum column width, 20 until CalcMinWidth measures a header that is wider.
		/// </summary>
		private int MinWidth = 20;
		public Grid grid;
		public GridView gridview;
		public int ListNumber;
		public Font ColumnFont;
		/// <summary>
		/// Display names indexed by the stored code: entry 0 is shown for code 0, entry 1 for code
		/// 1, and so on.
		/// </summary>
		private string[] NamesTab;
		private Size colsize;
		public String StringFormat;
		public StringAlignment StringAlignment;
		public int CellPadding;

		public EnumColumn(PropertyDescriptor pcol) : base(pcol)
		{
		}

		/// <summary>
		/// Measures every name on the owner form's window and keeps the widest width and the
		/// tallest height. Names measuring 31.5 and 48.2 pixels wide give w = 48 and a preferred
		/// width of 50. When the passed grid is null, the column takes a fixed 60 by 12 size and
		/// skips measurement, but it still hooks both handlers.
		/// </summary>
		public EnumColumn(Grid grid, Font font, string[] NamesTab)
		{
			ColumnFont = font;
			this.grid = grid;
			this.NamesTab = NamesTab;
			Graphics g;
			if (this.grid != null)
				g = Graphics.FromHwnd(this.grid.FindForm().Handle);
			else if (gridview != null)
				g = Graphics.FromHwnd(gridview.FindForm().Handle);
			else
			{
				colsize = new Size(60, 12);
				WidthChanged += new EventHandler(CheckWidth);
				HeaderTextChanged += new EventHandler(CalcMinWidth);
				return;
			}
			int w = 0, h = 0;
			for (int i = 0; i < NamesTab.Length; i++)
			{
				SizeF ssf = g.MeasureString(NamesTab[i], ColumnFont);
				if (w < (int)ssf.Width)
					w = (int)ssf.Width;
				if (h < (int)ssf.Height)
					h = (int)ssf.Height;
			}
			g.Dispose();
			// An empty NamesTab, or names shorter than 10 pixels, still yield a width of 10 before
			// the 2-pixel margin is added.
			if (w < 10) // Avoid small column width
				w = 10;
			// The grid's height grows to at least the tallest name, and the preferred height is
			// then the grid's own height, not the text height.
			if (this.grid != null)
			{
				if (this.grid.Height < h)
					this.grid.Height = h;
				colsize = new Size(w+2, this.grid.Height);
			}
			else if (gridview != null)
			{
				if (gridview.Height < h)
					gridview.Height = h;
				colsize = new Size(w+2, gridview.Height);
			}
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		/// <summary>
		/// Same measurement as the Grid constructor, for a grid view owner. The grid view is
		/// dereferenced right away, so it cannot be null here.
		/// </summary>
		public EnumColumn(GridView grid, Font font, string[] NamesTab)
		{
			ColumnFont = font;
			this.gridview = grid;
			this.NamesTab = NamesTab;
			Graphics g = Graphics.FromHwnd(gridview.FindForm().Handle);

			int w = 0, h = 0;
			for (int i = 0; i < NamesTab.Length; i++)
			{
				SizeF ssf = g.MeasureString(NamesTab[i], ColumnFont);
				if (w < (int)ssf.Width)
					w = (int)ssf.Width;
				if (h < (int)ssf.Height)
					h = (int)ssf.Height;
			}
			g.Dispose();
			if (w < 10) // Avoid small column width
				w = 10;
			if (gridview.Height < h)
				gridview.Height = h;
			colsize = new Size(w+2, gridview.Height);
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		protected override void Abort(int RowNum)
		{
		}

		/// <summary>
		/// Cells are never edited, so Commit reports success and stores nothing.
		/// </summary>
		protected override bool Commit(CurrencyManager DataSource, int RowNum)
		{
			return (true);
		}

		protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
		{
		}

		/// <summary>
		/// Row height comes from the grid, then from the grid view, and falls back to 12 pixels.
		/// </summary>
		protected override int GetMinimumHeight()
		{
			if (grid!=null)
				return grid.RowHeight;
			else if (gridview!=null)
				return gridview.RowHeight;
			else
				return 12;
		}

		protected override int GetPreferredHeight(Graphics g, object Value)
		{
			return GetMinimumHeight();
		}

		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			return colsize;
		}

		private void PrintEnum(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			SolidBrush draw_brush;
			SolidBrush back_brush;
			bool selected = false;

			// A row is drawn as selected only when the owner allows selection and the row is the
			// current cell's row. Unselected odd rows use the alternating back color.
			if (grid!=null)
			{
				if (grid.Selectable)
				{
					if (RowNum == grid.CurrentCell.RowNumber)
						selected = true;
				}
			}
			else if (gridview!=null)
			{
				if (gridview.Selectable)
				{
					if (RowNum == gridview.CurrentCell.RowNumber)
						selected = true;
				}
			}

			// Draw the selection state.
			if (selected)
			{
				draw_brush = new SolidBrush(DataGridTableStyle.SelectionForeColor);
				back_brush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
			}
			else // Normal state.
			{
				draw_brush = new SolidBrush(DataGridTableStyle.ForeColor);
				if ((RowNum&1) == 1)
					back_brush = new SolidBrush(DataGridTableStyle.AlternatingBackColor);
				else
					back_brush = new SolidBrush(DataGridTableStyle.BackColor);
			}

			g.FillRectangle(back_brush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

			object RealValue;

			// The column's own binding is tried first. If it throws, the value is read at index
			// ListNumber from the grid view's data view. A second failure leaves the value null,
			// so only the background shows.
			try
			{
				RealValue = GetColumnValueAtRow(Source, RowNum);
			}
			catch(Exception e)
			{
				e.Source = e.Source; // Suppress Warning
				try
				{
					RealValue = gridview.dataView[RowNum][ListNumber];
				} catch {
					RealValue = null;
				}
			}

			// The value must be a boxed short, because it is unboxed as short and used as an
			// index. The code 2 with three names draws NamesTab[2]. Negative codes, and codes
			// equal to or beyond NamesTab.Length, draw only the background.
			if ((RealValue != null) && (!RealValue.Equals(DBNull.Value)) && ((short)RealValue >= 0) && ((short)RealValue < NamesTab.Length))
			{
				string val = NamesTab[(short)RealValue];
				
				// StringFormat is a composite format with the name as argument 0, so "[{0}]" turns
				// Open into [Open].
				if (StringFormat != null)
					val = String.Format(StringFormat, val);
				
				StringFormat format = new StringFormat();
				format.Alignment = this.StringAlignment;
				// Text starts CellPadding pixels in and loses that much width, so a 90-pixel cell
				// with padding 3 draws into 87 pixels.
				RectangleF TextBounds = new RectangleF(Bounds.X+CellPadding, Bounds.Y, Bounds.Width-CellPadding, Bounds.Height);

				// The callback gets the name, font, brush, format and the row's item array, and it
				// may replace any of them. A Grid owner's callback also gets the column at
				// ListNumber from the connection.
				if (grid!=null && grid.ColumnPaintCtrl != null) 
				{
					Grid.ColumnPaintCtrlArgs ppc = new Grid.ColumnPaintCtrlArgs();
					ppc.strval = val;
					ppc.font = ColumnFont;
					ppc.draw = draw_brush;
					ppc.format = format;
					ppc.data = grid.dataView[RowNum].Row.ItemArray;
					ppc.column = grid.Connection.Columns[ListNumber];
					ppc.grid = grid;
 					grid.ColumnPaintCtrl(this, ppc);
					// On a selected row, a fresh brush in the selection fore color replaces
					// whatever the callback chose, and it is disposed right after drawing.
					if (selected)
						ppc.draw = new SolidBrush(DataGridTableStyle.SelectionForeColor);
					g.DrawString(ppc.strval, ppc.font, ppc.draw, TextBounds, ppc.format);
					if (selected)
						ppc.draw.Dispose();
				}
				else if (gridview!=null && gridview.ColumnPaintCtrl != null) 
				{
					GridView.ColumnPaintCtrlArgs ppc = new GridView.ColumnPaintCtrlArgs();
					ppc.strval = val;
					ppc.font = ColumnFont;
					ppc.draw = draw_brush;
					ppc.format = format;
					ppc.data = gridview.dataView[RowNum].Row.ItemArray;
					ppc.grid = gridview;
					ppc.style = this;
					gridview.ColumnPaintCtrl(this, ppc);
					if (selected)
						ppc.draw = new SolidBrush(DataGridTableStyle.SelectionForeColor);
					g.DrawString(ppc.strval, ppc.font, ppc.draw, TextBounds, ppc.format);
					if (selected)
						ppc.draw.Dispose();
				}
				else
				{
					g.DrawString(val, ColumnFont, draw_brush, TextBounds, format);
				}
				format.Dispose();
			}
			draw_brush.Dispose();
			back_brush.Dispose();
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			PrintEnum(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
		{
			PrintEnum(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			PrintEnum(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Clamps the width to MinWidth, then writes the width to the current user's registry key
		/// at RegisterPrefsPath, with the header text as the value name. The key is created if
		/// needed. A null or empty path skips the write.
		/// </summary>
		private void CheckWidth(object sender, EventArgs e)
		{
			if (Width < MinWidth)
				Width = MinWidth;

			if (grid!=null && grid.RegisterPrefsPath != null && grid.RegisterPrefsPath != "")
			{
				RegistryKey RK = Registry.CurrentUser.CreateSubKey(grid.RegisterPrefsPath);
				RK.SetValue(HeaderText, Width);
				RK.Close();
			}

			if (gridview!=null && gridview.RegisterPrefsPath != null && gridview.RegisterPrefsPath != "")
			{
				RegistryKey RK = Registry.CurrentUser.CreateSubKey(gridview.RegisterPrefsPath);
				RK.SetValue(HeaderText, Width);
				RK.Close();
			} 

		}

		/// <summary>
		/// Header text changes reset the minimum width to the header's measured width, truncated to
		/// whole pixels and never below 20.
		/// </summary>
		private void CalcMinWidth(object sender, EventArgs e)
		{
			SizeF ssf;

			if (grid != null)
			{
				Graphics g = Graphics.FromHwnd(grid.FindForm().Handle);
				ssf = g.MeasureString(HeaderText, ColumnFont);
				g.Dispose();
			}
			else if (gridview != null)
			{
				Graphics g = Graphics.FromHwnd(gridview.FindForm().Handle);
				ssf = g.MeasureString(HeaderText, ColumnFont);
				g.Dispose();
			}
			else
			{
				ssf = new SizeF(20f, 12f);
			}

			if (ssf.Width < 20)
				MinWidth = 20;
			else
				MinWidth = (int)ssf.Width;
		}

	}
}

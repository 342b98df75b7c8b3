/*
 * Paints a read-only DataGrid column whose cells show a date value, reformatted through
 * StringFormat and, when set, Culture. Each paint first fills the background for a selected, odd
 * or even row. It then reads the row's value, with a fallback to the grid view's data view, and
 * parses that value's text as a DateTime. Before drawing, the owner's ColumnPaintCtrl callback may
 * change the text, font, brush and format. The preferred size comes from a sample date measured in
 * the column font, and the minimum width from the header text. Every width change is clamped and
 * then saved to the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalrilin
{
	public class DateColumn : DataGridColumnStyle
	{
		/// <summary>
		/// Lower bound for Width. CalcMinWidth recomputes it from the header text and CheckWidth
		/// enforces it; it stays 20 until the header text changes.
		/// </summary>
		private int MinWidth = 20;
		public Grid grid;
		public GridView gridview;
		public int ListNumber;
		public Font ColumnFont;
		private Size colsize;
		public String StringFormat;
		public CultureInfo Culture;
		public StringAlignment StringAlignment;
		public int CellPadding;

		public DateColumn(PropertyDescriptor pcol) : base(pcol)
		{
		}

		/// <summary>
		/// Measures the sample text once on the owner form's window, so GetPreferredSize can return
		/// a fixed size. The measured width gets 2 extra pixels and is truncated to whole pixels.
		/// </summary>
		public DateColumn(Grid grid, Font font)
		{
			ColumnFont = font;
			this.grid = grid;
			Graphics g = Graphics.FromHwnd(this.grid.FindForm().Handle);
			SizeF ssf = g.MeasureString("9999-99-99", ColumnFont);
			g.Dispose();
			colsize = new Size((int)ssf.Width+2, (int)ssf.Height);
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		public DateColumn(GridView grid, Font font)
		{
			ColumnFont = font;
			this.gridview = grid;
			Graphics g = Graphics.FromHwnd(gridview.FindForm().Handle);
			SizeF ssf = g.MeasureString("9999-99-99", ColumnFont);
			g.Dispose();
			colsize = new Size((int)ssf.Width+2, (int)ssf.Height);
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		protected override void Abort(int RowNum)
		{
		}

		/// <summary>
		/// Cells are never edited, so Commit reports success without writing anything back.
		/// </summary>
		protected override bool Commit(CurrencyManager DataSource, int RowNum)
		{
			return (true);
		}

		protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
		{
		}

		/// <summary>
		/// Row height comes from the grid, then from the grid view, with 12 pixels as the last
		/// fallback.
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

		private void PrintDate(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			SolidBrush draw_brush;
			SolidBrush back_brush;
			bool selected = false;

			// Selection applies only when the owner allows it and this row is the current cell's
			// row. Odd rows otherwise use the alternating back color.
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
			// ListNumber from the grid view's data view. If that also fails, the cell keeps just
			// its background.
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

			// Null and DBNull values draw nothing beyond the background. Other values are turned
			// into text, parsed with DateTime.Parse and formatted again. Text that DateTime.Parse
			// cannot read throws a FormatException out of the paint. Without a Culture, the
			// current culture's patterns apply.
			if ((RealValue != null) && (!RealValue.Equals(DBNull.Value)))
			{
				String val;
				if (Culture != null)
				{
					DateTime dt = DateTime.Parse(RealValue.ToString());
					val = dt.ToString(StringFormat, Culture);
				}
				else
					val = DateTime.Parse(RealValue.ToString()).ToString(StringFormat);
				
				StringFormat format = new StringFormat();
				format.Alignment = this.StringAlignment;
				// Moves the text CellPadding pixels to the right and narrows it by the same
				// amount. A 100-pixel cell with padding 4 draws into 96 pixels starting 4 pixels
				// in.
				RectangleF TextBounds = new RectangleF(Bounds.X+CellPadding, Bounds.Y, Bounds.Width-CellPadding, Bounds.Height);

				// The callback sees the formatted string, font, brush, format and the row's full
				// item array, and it may replace any of them before drawing. For a Grid owner it
				// also gets the column at ListNumber from the connection.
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
					// A selected row always draws in the selection fore color, whatever brush the
					// callback left. That extra brush is disposed right after drawing.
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
			PrintDate(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
		{
			PrintDate(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			PrintDate(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Clamps the width to MinWidth and stores the result under the current user's registry key
		/// named by RegisterPrefsPath, with the header text as the value name. The key is created
		/// if it is absent. Nothing is written when the path is null or empty.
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
		/// Runs when the header text changes and makes the measured header width the minimum, with
		/// a floor of 20. A 14.3-pixel header gives 20, and a 47.8-pixel header gives 47.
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

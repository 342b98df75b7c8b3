/*
 * Paints a read-only DataGrid text column. Each cell value is shown through its ToString or an
 * optional composite format. Each paint fills the background for a selected, odd or even row, then
 * fetches the row's value with two fallbacks: the grid's data view, then the grid view's. The
 * owner's ColumnPaintCtrl callback can change the text, font, brush and format before the string
 * is drawn. Preferred size is measured from the value itself and can enlarge the owner's height.
 * Width changes are clamped to a minimum taken from the header text and saved to the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalrilin
{
	public class TextColumn : DataGridColumnStyle
	{
		private int MinWidth = 20;
		public Grid grid;
		public GridView gridview;
		public int ListNumber;
		public Font ColumnFont;
		public String StringFormat;
		public StringAlignment StringAlignment;
		public int CellPadding;

		public TextColumn(PropertyDescriptor pcol) : base(pcol)
		{
		}

		/// <summary>
		/// Only stores the owner and font and hooks the width and header handlers, because sizes
		/// are measured later, per value.
		/// </summary>
		public TextColumn(Grid grid, Font font)
		{
			ColumnFont = font;
			this.grid = grid;
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		public TextColumn(GridView grid, Font font)
		{
			ColumnFont = font;
			this.gridview = grid;
			WidthChanged += new EventHandler(CheckWidth);
			HeaderTextChanged += new EventHandler(CalcMinWidth);
		}

		protected override void Abort(int RowNum)
		{
		}

		/// <summary>
		/// Nothing is ever edited, so Commit reports success without storing anything.
		/// </summary>
		protected override bool Commit(CurrencyManager DataSource, int RowNum)
		{
			return (true);
		}

		protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
		{
		}

		/// <summary>
		/// Row height comes from the grid, then from the grid view, with 12 pixels as the fallback.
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

		/// <summary>
		/// Measures the value's text in the column font. A value measuring 6.4 by 13.2 pixels has
		/// its width raised to 10 and yields Size(12, 13). The owner's height grows to the text
		/// height when it is smaller. A null Value throws on ToString.
		/// </summary>
		protected override Size GetPreferredSize(Graphics g, object Value)
		{
			SizeF ssf = g.MeasureString(Value.ToString(), ColumnFont);
			if (ssf.Width < 10) // Avoid small column width
				ssf.Width = 10;
			if (grid!=null)
			{
				if (grid.Height < (int)ssf.Height)
					grid.Height = (int)ssf.Height;
			}
			else if (gridview!=null)
			{
				if (gridview.Height < (int)ssf.Height)
					gridview.Height = (int)ssf.Height;
			}
			return (new Size((int)ssf.Width+2, (int)ssf.Height));
		}

		private void PrintWrapped(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			SolidBrush draw_brush;
			SolidBrush back_brush;
			bool selected = false;

			// Selection requires the owner to allow it and the row to be the current cell's row.
			// Unselected odd rows get the alternating back color.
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

			// Three sources are tried in order: the column's binding, then index ListNumber in the
			// grid's data view, then the grid view's data view. If all three fail, only the
			// background is painted.
			try
			{
				RealValue = this.GetColumnValueAtRow(Source, RowNum);
			}
			catch(Exception e)
			{
				e.Source = e.Source; // Suppress Warning
				try
				{
					RealValue = grid.dataView[RowNum][ListNumber];
				}
				catch(Exception e2)
				{
					e2.Source = e2.Source; // Suppress Warning
					try
					{
						RealValue = gridview.dataView[RowNum][ListNumber];
					} catch {
						RealValue = null;
					}
				}
			}

			// Null and DBNull draw nothing beyond the background. StringFormat is a composite
			// format with the raw value as argument 0, so "{0:N2}" shows 1234.5 as 1,234.50 under
			// an English culture.
			if ((RealValue != null) && (!RealValue.Equals(DBNull.Value)))
			{
				string val;
				if (StringFormat != null)
					val = String.Format(StringFormat, RealValue);
				else
					val = RealValue.ToString();

				
				StringFormat format = new StringFormat();
				format.Alignment = this.StringAlignment;
				// Text starts CellPadding pixels in and loses the same width, so a 120-pixel cell
				// with padding 5 draws into 115 pixels.
				RectangleF TextBounds = new RectangleF(Bounds.X+CellPadding, Bounds.Y, Bounds.Width-CellPadding, Bounds.Height);

				// The callback receives the text, font, brush, format and the row's item array,
				// and it may replace them before drawing. A Grid owner's callback also gets the
				// column at ListNumber from the connection.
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
					// Selected rows always draw in the selection fore color, using a temporary
					// brush that is disposed after the draw.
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
			PrintWrapped(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
		{
			PrintWrapped(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			PrintWrapped(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Raises the width to MinWidth when needed, then saves it in the current user's registry
		/// key at RegisterPrefsPath, keyed by the header text. The key is created if missing. An
		/// empty or null path writes nothing.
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
		/// The header text measured in the column font becomes the minimum width, never below 20. A
		/// 33.9-pixel header gives 33.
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

/*
 * Draws a read-only row marker column for a DataGrid. The current row's cell is filled with the
 * table style's selection back color and gets a black triangle pointing right. Every other row
 * shows only its plain or alternating background. The triangle's size comes from the owner's font,
 * measured once in the constructor. The column stays 20 pixels wide, both in GetPreferredSize and
 * in the WidthChanged handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dalrilin
{
	public class ArrowColumn : DataGridColumnStyle
	{
		public Grid grid;
		public GridView gridview;

		public int ListNumber;

		private int ArrowLeft;
		private int ArrowWidth;
		private int ArrowHeight;

		public ArrowColumn(PropertyDescriptor pcol) : base(pcol)
		{
		}

		/// <summary>
		/// Sizes the arrow from the font height. With a 13-pixel font, ArrowHeight is 13,
		/// ArrowWidth is (13+1)/2 = 7 and ArrowLeft is (20-7)/2 = 6, which centres the arrow in the
		/// 20-pixel column.
		/// </summary>
		public ArrowColumn(Grid grid)
		{
			this.grid = grid;
			ArrowHeight = (int)this.grid.Font.GetHeight();
			ArrowWidth = (ArrowHeight+1)/2;
			ArrowLeft = (20-ArrowWidth)/2;
			WidthChanged += new EventHandler(CheckWidth);
		}

		public ArrowColumn(GridView grid)
		{
			this.gridview = grid;
			ArrowHeight = (int)gridview.Font.GetHeight();
			ArrowWidth = (ArrowHeight+1)/2;
			ArrowLeft = (20-ArrowWidth)/2;
			WidthChanged += new EventHandler(CheckWidth);
		}

		protected override void Abort(int RowNum)
		{
		}

		protected override bool Commit(CurrencyManager DataSource, int RowNum)
		{
			return (true);
		}

		protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
		{
		}

		/// <summary>
		/// Row height comes from the owning grid, then from the grid view, and falls back to 12
		/// pixels when neither is set.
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
			return (new Size(20, GetMinimumHeight()));
		}

		private void DrawArrow(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			SolidBrush draw_brush;
			bool selected = false;

			// A row counts as selected only when the owner allows selection and the row is the
			// current cell's row.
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
				draw_brush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
				g.FillRectangle(draw_brush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
				Point[] arrow = new Point[3];
				// Centres the triangle vertically. In an 18-pixel cell with ArrowHeight 13, the
				// top sits 2 pixels down and the tip sits at half the arrow height.
				int X = Bounds.X+ArrowLeft;
				int Y = Bounds.Y+(Bounds.Height-ArrowHeight)/2;
				arrow[0] = new Point(X, Y);
				arrow[1] = new Point(X, Y+ArrowHeight);
				arrow[2] = new Point(X+ArrowWidth, Y+ArrowHeight/2);
				g.FillPolygon(Brushes.Black, arrow);
			}
			else // Normal state.
			{
				// Odd rows take the alternating back color, so row 3 is shaded and row 4 is not.
				if ((RowNum&1) == 1)
					draw_brush = new SolidBrush(DataGridTableStyle.AlternatingBackColor);
				else
					draw_brush = new SolidBrush(DataGridTableStyle.BackColor);
				g.FillRectangle(draw_brush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
			}
			draw_brush.Dispose();
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum)
		{
			DrawArrow(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
		{
			DrawArrow(g, Bounds, Source, RowNum);
		}

		protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
		{
			DrawArrow(g, Bounds, Source, RowNum);
		}

		/// <summary>
		/// Pins the column at 20 pixels whatever width it is dragged to.
		/// </summary>
		private void CheckWidth(object sender, EventArgs e)
		{
			Width = 20;
		}
	}
}

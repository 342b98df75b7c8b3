/*
 * Checks what the example window's column styles paint and store. A replacement paint hook records
 * each cell's text, pixels of a bitmap rendering check the arrow and the row colours, and the
 * example's registry key holds the widths. One test builds a Grid by hand to check that its hook
 * receives the table's DataColumn.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalrilin;
using Dalrilin.Example;
using Microsoft.Win32;
using Xunit;

namespace Exp2ZALDAZO.Tests
{
	/// <summary>The column styles in the example's grid: Id 1..4 in rows 0..3, row 0 selected.</summary>
	public class KolumnyTests
	{
		const string Klucz = @"SOFTWARE\Dalrilin\Przyklad";

		static frmPrzyklad Pokaz()
		{
			// Widths stored by earlier runs are removed, so each test starts from the
			// constructor's widths. The false argument lets the call pass when the key is missing.
			Registry.CurrentUser.DeleteSubKeyTree(Klucz, false);
			frmPrzyklad f = new frmPrzyklad();
			f.Show();
			return f;
		}

		static Bitmap Obraz(frmPrzyklad f)
		{
			Bitmap bmp = new Bitmap(f.grid.Width, f.grid.Height);
			f.grid.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			return bmp;
		}

		/// <summary>What the hook is handed to paint, by column and Id: "Nazwa1" is row 0's name.</summary>
		static Dictionary<string, string> Napisy(frmPrzyklad f)
		{
			Dictionary<string, string> napisy = new Dictionary<string, string>();
			// Replaces the example's own hook. The key joins the column's mapping name and the
			// row's Id, so the price of Id 2 is stored as Cena2.
			f.grid.ColumnPaintCtrl = (sender, args) => napisy[args.style.MappingName + args.data[0]] = args.strval;
			// Rendering to a bitmap makes the grid paint its cells, which runs the hook for the
			// cells it paints.
			Obraz(f).Dispose();
			return napisy;
		}

		[Fact]
		public void TextColumnPaintsTheTextAndTheFormattedValue()
		{
			using (frmPrzyklad f = Pokaz()) {
				Dictionary<string, string> napisy = Napisy(f);
				Assert.Equal("Chleb", napisy["Nazwa1"]);
				// Formatting the expected value in the same current culture keeps the check
				// independent of the machine's number format.
				Assert.Equal(string.Format("{0:N2}", 2.99m), napisy["Cena2"]);
			}
		}

		[Fact]
		public void DateColumnPaintsTheDateInTheAskedFormatAndCulture()
		{
			// The date column formats with its own pl-PL culture, so the month name is Polish
			// whatever the current culture is.
			using (frmPrzyklad f = Pokaz())
				Assert.Equal("1 grudnia 2026", Napisy(f)["Data1"]);
		}

		[Fact]
		public void EnumColumnPaintsTheNameAndNoTextForACodeOutsideTheNames()
		{
			using (frmPrzyklad f = Pokaz()) {
				Dictionary<string, string> napisy = Napisy(f);
				Assert.Equal("zamówiony", napisy["Stan2"]);
				Assert.Equal("wycofany", napisy["Stan3"]);
				// Id 4 carries code 3, which lies past the three names, and no entry is recorded
				// for it.
				Assert.False(napisy.ContainsKey("Stan4"));
			}
		}

		[Fact]
		public void InAGridTheHookGetsTheDataColumnOfTheConnectedTable()
		{
			using (Form f = new Form()) {
				Grid grid = new Grid();
				f.Controls.Add(grid);
				DataTable table = new DataTable("T");
				table.Columns.Add("Kod", typeof(int));
				table.Columns.Add("Nazwa", typeof(string));
				table.Rows.Add(7, "Chleb");
				DataGridTableStyle style = new DataGridTableStyle();
				style.MappingName = "T";
				TextColumn nazwa = new TextColumn(grid, grid.Font);
				nazwa.MappingName = "Nazwa";
				nazwa.ListNumber = 1;
				style.GridColumnStyles.Add(nazwa);
				grid.TableStyles.Add(style);
				grid.dataView = new DataView(table);
				string painted = null;
				grid.ColumnPaintCtrl = (sender, args) => painted = args.column.ColumnName + "=" + args.strval;
				f.Show();
				grid.DrawToBitmap(new Bitmap(grid.Width, grid.Height), new Rectangle(0, 0, grid.Width, grid.Height));
				Assert.Equal("Nazwa=Chleb", painted);
			}
		}

		[Fact]
		public void SelectedRowHasTheArrowAndSelectionColoursOtherRowsAlternate()
		{
			using (frmPrzyklad f = Pokaz())
			using (Bitmap bmp = Obraz(f)) {
				DataGridTableStyle style = f.grid.TableStyles[0];
				Rectangle strzalka = f.grid.GetCellBounds(0, 0);
				// Row 0 is selected, so 8 pixels into its arrow cell at mid-height the arrow is
				// drawn in black.
				Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(strzalka.X + 8, strzalka.Y + strzalka.Height / 2).ToArgb());
				Rectangle wiersz1 = f.grid.GetCellBounds(1, 0);
				Assert.Equal(style.AlternatingBackColor.ToArgb(), bmp.GetPixel(wiersz1.X + 8, wiersz1.Y + wiersz1.Height / 2).ToArgb());
				int[] tla = new int[3];
				for (int row = 0; row < 3; row++) {
					Rectangle nazwa = f.grid.GetCellBounds(row, 1);
					tla[row] = bmp.GetPixel(nazwa.Right - 3, nazwa.Y + 2).ToArgb();
				}
				// Row 0 takes the selection colour, row 1 the alternating colour and row 2 the
				// plain background.
				Assert.Equal(new[] { style.SelectionBackColor.ToArgb(), style.AlternatingBackColor.ToArgb(), style.BackColor.ToArgb() }, tla);
			}
		}

		[Fact]
		public void WidthIsClampedToTheHeaderStoredAndPutBack()
		{
			using (frmPrzyklad f = Pokaz()) {
				DataGridColumnStyle data = f.grid.TableStyles[0].GridColumnStyles["Data"];
				data.Width = 5;
				using (Graphics g = Graphics.FromHwnd(f.Handle))
					Assert.Equal((int)g.MeasureString("Data dostawy", f.grid.Font).Width, data.Width);
				Assert.Equal(data.Width, Registry.CurrentUser.OpenSubKey(Klucz).GetValue("Data dostawy"));
				f.grid.TableStyles[0].GridColumnStyles["Nazwa"].Width = 210;
			}
			using (frmPrzyklad f = new frmPrzyklad())
				Assert.Equal(210, f.grid.TableStyles[0].GridColumnStyles["Nazwa"].Width);
		}
	}
}

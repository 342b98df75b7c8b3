/*
 * Builds a demonstration window in which a GridView shows a four-row in-memory table through one
 * column style of each kind: an arrow column, two text columns, a date column and a code-to-name
 * column. The table style and its columns are attached before the rows are bound, and a paint hook
 * turns negative prices red.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Dalrilin.Example
{
	/// <summary>
	/// Przykład: GridView nad małą tabelą z czterema stylami kolumn i funkcją ColumnPaintCtrl.
	/// </summary>
	public class frmPrzyklad : Form
	{
		public GridView grid;

		public frmPrzyklad()
		{
			Text = "Dalrilin - przykład";
			ClientSize = new Size(560, 200);
			grid = new GridView();
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);

			DataTable table = new DataTable("Towary");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Nazwa", typeof(string));
			table.Columns.Add("Cena", typeof(decimal));
			table.Columns.Add("Data", typeof(DateTime));
			table.Columns.Add("Stan", typeof(short));
			// Stan codes run from 0 to 3, but the name list below has only three entries, so the
			// last row's code 3 has no name. Masło's negative price is the one the hook paints
			// red.
			table.Rows.Add(1, "Chleb", 3.5m, new DateTime(2026, 12, 1), (short)0);
			table.Rows.Add(2, "Mleko", 2.99m, new DateTime(2026, 12, 5), (short)1);
			table.Rows.Add(3, "Masło", -7.2m, new DateTime(2026, 12, 9), (short)2);
			table.Rows.Add(4, "Ser", 21m, new DateTime(2026, 12, 14), (short)3);

			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = "Towary";
			style.AlternatingBackColor = Color.Lavender;
			ArrowColumn arrow = new ArrowColumn(grid);
			arrow.MappingName = "Id";
			style.GridColumnStyles.Add(arrow);
			TextColumn nazwa = new TextColumn(grid, grid.Font);
			nazwa.MappingName = "Nazwa";
			nazwa.HeaderText = "Nazwa";
			nazwa.Width = 150;
			style.GridColumnStyles.Add(nazwa);
			TextColumn cena = new TextColumn(grid, grid.Font);
			cena.MappingName = "Cena";
			cena.HeaderText = "Cena";
			cena.StringFormat = "{0:N2}";
			cena.StringAlignment = StringAlignment.Far;
			cena.Width = 80;
			style.GridColumnStyles.Add(cena);
			DateColumn data = new DateColumn(grid, grid.Font);
			data.MappingName = "Data";
			data.HeaderText = "Data dostawy";
			data.StringFormat = "d MMMM yyyy";
			data.Culture = new CultureInfo("pl-PL");
			data.CellPadding = 6;
			data.Width = 130;
			style.GridColumnStyles.Add(data);
			// The names are indexed by code, so 1 shows as zamówiony and 2 as wycofany.
			EnumColumn stan = new EnumColumn(grid, grid.Font, new string[] { "dostępny", "zamówiony", "wycofany" });
			stan.MappingName = "Stan";
			stan.HeaderText = "Stan";
			stan.Width = 90;
			style.GridColumnStyles.Add(stan);
			grid.TableStyles.Add(style);

			grid.ColumnPaintCtrl = ColumnPaintCtrl;
			// Szerokości ustawione wyżej nie trafiają do rejestru; zapisane wcześniej wracają na kolumny.
			grid.RegisterPrefsPath = @"SOFTWARE\Dalrilin\Przyklad";
			// This assignment must come after RegisterPrefsPath, because the dataView setter reads
			// the path to load stored widths. With the order reversed the path would still be
			// null, and no widths would come back.
			grid.dataView = new DataView(table);
		}

		/// <summary>
		/// Ujemne ceny na czerwono.
		/// </summary>
		private void ColumnPaintCtrl(object sender, GridView.ColumnPaintCtrlArgs args)
		{
			// The MappingName test comes first so the cast runs only for the price column. The
			// data array holds the row in table order, so index 2 is Cena.
			if (args.style.MappingName == "Cena" && (decimal)args.data[2] < 0)
				args.draw = Brushes.Red;
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new frmPrzyklad());
		}
	}
}

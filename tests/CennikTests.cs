/*
 * Runs frmCennik's price export end to end. Each test seeds goods, barcodes, prices and stock,
 * adds the settings record that the export reads and points the registry's FolderCennik value at a
 * folder. It then clicks Eksportuj and compares the lines of OFERTA.TXT or the message captions.
 */
extern alias app;
using System.Collections.Generic;
using System.IO;
using app::Exp2ZALDAZO;
using Microsoft.Win32;
using Xunit;

namespace Exp2ZALDAZO.Tests
{
	public class CennikTests
	{
		const string Dane = "INSERT INTO tw__Towar VALUES (1, 'Chleb', '5900001', 0), (2, 'Mleko', '5900002', 1),"
			+ " (3, 'Masło', '5900003', 0), (4, 'Ser', '5900004', 0), (5, 'Woda', '5900005', 0);"
			+ "INSERT INTO tw_KodKreskowy VALUES (1, 1, '2000001');"
			// tc_Id, tc_IdTowar, tc_CenaNetto1..3, tc_CenaBrutto1..3
			+ "INSERT INTO tw_Cena VALUES (1, 1, 4.06, 3.904, 3.5, 4.99, 4.8, 4.3), (2, 2, 2, 1.9, 1.8, 2.46, 2.34, 2.21),"
			+ " (3, 3, 6, 5.8, 5.5, 6.48, 6.26, 5.94), (4, 4, 20, 19, 18, 24.6, 23.37, 22.14), (5, 5, 1.22, 1.1, 1, 1.5, 1.35, 1.23);"
			// st_TowId, st_MagId, st_Stan: Masło none, Ser no rows, Woda only in warehouse 2
			+ "INSERT INTO tw_Stan VALUES (1, 1, 5), (2, 1, 3), (3, 1, 0), (5, 1, 0), (5, 2, 4);";

		static readonly string Folder = Path.Combine(Path.GetTempPath(), "exp2zaldazo-oferta");
		static string Plik { get { return Path.Combine(Folder, "OFERTA.TXT"); } }

		/// <summary>
		/// Exports with the settings record given as adr_Skrytka, adr_NrLokalu, adr_Poczta, adr_Gmina,
		/// adr_NIP into A_folder; returns the messages.
		/// </summary>
		static List<string> Eksport(string A_folder, params string[] par)
		{
			// The five values fill the record's last five columns in order after the fixed id,
			// type and symbol fields. For example, ("1","1","1","1","0") inserts '1', '1', '1',
			// '1', '0'.
			Pomoc.Baza(Dane + "INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Skrytka,"
				+ " adr_NrLokalu, adr_Poczta, adr_Gmina, adr_NIP) VALUES (-1, -1, -1, 'Exp2ZALDAZO', '"
				+ string.Join("', '", par) + "');");
			Directory.CreateDirectory(Folder);
			// The old file is removed first, so a test cannot pass on a file left behind by an
			// earlier test.
			File.Delete(Plik);
			Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry").SetValue("FolderCennik", A_folder);
			frmCennik f = new frmCennik(Pomoc.OleDb);
			f.Show();
			List<string> captions = Pomoc.Kliknij(f, "cmdEksportuj");
			f.Close();
			return captions;
		}

		[Fact]
		public void LeavesOutInactiveGoodsAndGoodsWithNoStock()
		{
			Assert.Equal(new[] { "Eksport cennika" }, Eksport(Folder, "1", "1", "1", "1", "0"));
			// Mleko is blocked and Masło's stock sums to 0. Ser has no stock rows, so its sum is
			// NULL and fails the <> 0 test. Woda counts 0 plus 4 across both warehouses.
			Assert.Equal(new[] { "5900001;Chleb;4,99", "5900005;Woda;1,50" }, Pomoc.Linie(Plik));
		}

		[Fact]
		public void NetPriceWithTheAdditionalBarcodeForAllGoods()
		{
			Eksport(Folder, "2", "5", "0", "0", "0");
			// Price type 5 picks tc_CenaNetto2, rounded to two places (3.904 becomes 3,90). Only
			// Chleb has an extra barcode, so every other line starts with an empty field.
			Assert.Equal(new[] { "2000001;Chleb;3,90", ";Masło;5,80", ";Mleko;1,90", ";Ser;19,00", ";Woda;1,10" }, Pomoc.Linie(Plik));
		}

		[Fact]
		public void StockInTheChosenWarehouseOnly()
		{
			Eksport(Folder, "1", "3", "0", "1", "1");
			// Only warehouse 1 counts here, and Woda's 4 units lie in warehouse 2, so Woda drops
			// out. Price type 3 picks tc_CenaBrutto3.
			Assert.Equal(new[] { "5900001;Chleb;4,30", "5900002;Mleko;2,21" }, Pomoc.Linie(Plik));
		}

		[Fact]
		public void WithoutTheFolderAsksForTheSettingsAndWritesNothing()
		{
			Assert.Equal(new[] { "Brak parametrów" }, Eksport("", "1", "1", "0", "0", "0"));
			Assert.False(File.Exists(Plik));
		}
	}
}

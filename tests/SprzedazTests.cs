extern alias app;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using app::Exp2ZALDAZO;
using Microsoft.Win32;
using Xunit;

namespace Exp2ZALDAZO.Tests
{
	public class SprzedazTests
	{
		const string Dane = "INSERT INTO kh__Kontrahent (kh_Id, kh_Symbol, kh_Pole2) VALUES (1, 'ODB1', 'PL-02');"
			+ "INSERT INTO tw__Towar (tw_Id, tw_Nazwa, tw_PodstKodKresk) VALUES (1, 'Chleb', '5900001'), (2, 'Mleko', '5900002');"
			+ "INSERT INTO tw_KodKreskowy VALUES (1, 1, '2000001');"
			// dok_Id, dok_Typ (2 FS, 11 WZ), dok_Nr, dok_NrPelny, dok_DataWyst, dok_MagId, dok_OdbiorcaId
			+ "INSERT INTO dok__Dokument VALUES (1, 2, 7, 'FS 7/2026', '2026-12-01 08:30', 1, 1),"
			+ " (2, 2, 8, 'FS 8/2026', '2026-12-10 23:59', 1, 1), (3, 2, 9, 'FS 9/2026', '2026-12-11 00:00', 1, 1),"
			+ " (4, 2, 6, 'FS 6/2026', '2026-11-30 23:59', 1, 1), (5, 11, 3, 'WZ 3/2026', '2026-12-05', 1, 1),"
			+ " (6, 2, 10, 'FS 10/2026', '2026-12-05', 2, 1), (7, 11, 4, 'WZ 4/2026', '2026-12-06', 2, 1);"
			// ob_Id, ob_DokHanId, ob_TowId, ob_Ilosc, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_CenaMag
			+ "INSERT INTO dok_Pozycja VALUES (1, 1, 1, 2, 10.01, 12.35, 15, 8), (2, 1, 2, 1.5, 3, 3.69, 0, 2.5),"
			+ " (3, 2, 1, 1, 10.01, 12.35, 15, 8), (4, 3, 1, 1, 1, 1, 0, 1), (5, 4, 1, 1, 1, 1, 0, 1),"
			+ " (6, 5, 1, 4, 10.01, 12.35, 15, 8), (7, 6, 1, 1, 1, 1, 0, 1), (8, 7, 2, 1, 3, 3.69, 0, 2.5);";

		static readonly string Folder = Path.Combine(Path.GetTempPath(), "exp2zaldazo-dowody");
		static string Plik { get { return Path.Combine(Folder, "DOWODY.TXT"); } }

		/// <summary>
		/// Exports 2026-12-01 to 2026-12-10 with the settings record given as adr_Kod, adr_NrDomu,
		/// adr_Telefon, adr_Faks, adr_Powiat, adr_NIP (none: no record); returns the messages.
		/// </summary>
		static List<string> Eksport(params string[] par)
		{
			// With no arguments there is no adr__Ewid row; otherwise the values fill adr_Kod to
			// adr_NIP in order, and adr_Nazwa SKL1 opens every exported line.
			Pomoc.Baza(Dane + (par.Length == 0 ? "" : "INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu,"
				+ " adr_Symbol, adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks, adr_Powiat, adr_NIP)"
				+ " VALUES (-1, -1, -1, 'Exp2ZALDAZO', 'SKL1', '" + string.Join("', '", par) + "');"));
			Directory.CreateDirectory(Folder);
			// Removes an earlier test's file so that old lines cannot pass an assert.
			File.Delete(Plik);
			Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry").SetValue("Folder", Folder);
			frmSprzedaz f = new frmSprzedaz(Pomoc.OleDb);
			f.Show();
			Pomoc.Kontrolka<DateTimePicker>(f, "dtpOd").Value = new DateTime(2026, 12, 1);
			// The 09:00 end time still takes in the whole end day: FS 8/2026 at 23:59 that day is
			// exported, while FS 9/2026 at the next midnight and FS 6/2026, one minute before the
			// start, are not.
			Pomoc.Kontrolka<DateTimePicker>(f, "dtpDo").Value = new DateTime(2026, 12, 10, 9, 0, 0);
			List<string> captions = Pomoc.Kliknij(f, "cmdEksportuj");
			f.Close();
			return captions;
		}

		[Fact]
		public void WritesTheItemsOfTheChosenTypeAndWarehouseIssuedWithinTheRange()
		{
			Assert.Equal(new[] { "Eksport sprzedaży" }, Eksport("1", "1", "1", "3", "0", "1"));
			Assert.Equal(new[] {
				"SKL1;ODB1;FS 7/2026;2026-12-01;5900001;2;12,35",
				"SKL1;ODB1;FS 7/2026;2026-12-01;5900002;1,5;3,69",
				"SKL1;ODB1;FS 8/2026;2026-12-10;5900001;1;12,35" }, Pomoc.Linie(Plik));
		}

		[Theory]
		[InlineData("1", "10,01")]
		[InlineData("2", "8,51")]
		[InlineData("3", "12,35")]
		[InlineData("4", "10,50")]
		[InlineData("5", "8,00")]
		public void EachPriceType(string typCeny, string cena)
		{
			Eksport("1", "1", "1", typCeny, "0", "1");
			// Traced on item 1: net 10.01; net less 15 percent, 8.5085, rounded to 8,51; gross
			// 12.35; gross less 15 percent, 10.4975, rounded to 10,50; and the stock price 8.
			Assert.Equal("SKL1;ODB1;FS 7/2026;2026-12-01;5900001;2;" + cena, Pomoc.Linie(Plik)[0]);
		}

		[Fact]
		public void GoodsIssuesFromAnyWarehouseWithTheAdditionalBarcodeNumberAloneAndACustomFieldAsOutlet()
		{
			// These settings switch to WZ documents from both warehouses, the bare dok_Nr,
			// kh_Pole2 in place of kh_Symbol, and the additional barcode, which is empty for Mleko
			// because it has none.
			Eksport("2", "2", "0", "1", "2", "0");
			Assert.Equal(new[] {
				"SKL1;PL-02;3;2026-12-05;2000001;4;10,01",
				"SKL1;PL-02;4;2026-12-06;;1;3,00" }, Pomoc.Linie(Plik));
		}

		[Fact]
		public void WithoutSavedSettingsAsksForThemAndWritesNothing()
		{
			Assert.Equal(new[] { "Brak parametrów" }, Eksport());
			Assert.False(File.Exists(Plik));
		}
	}
}

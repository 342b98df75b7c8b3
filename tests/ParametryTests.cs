/*
 * Drives frmParametry against a seeded database. Controls are read and set by name in Pola's order
 * and buttons are clicked through Pomoc. Results are checked in adr__Ewid, the registry and the
 * dialog's lists. DataInterface.KhParametrTable is static, so each test that opens the dialog sets
 * it first. The last two tests cover frmMain's custom-field table probe and ControlTools' handlers
 * for name boxes.
 */
extern alias app;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using app::Exp2ZALDAZO;
using Microsoft.Win32;
using Xunit;
using OleDbConnection = app::System.Data.OleDb.OleDbConnection;

namespace Exp2ZALDAZO.Tests
{
	public class ParametryTests
	{
		const string Slowniki = "INSERT INTO kh_Parametr (khp_Nazwa1, khp_Nazwa2, khp_Nazwa3) VALUES ('Region', NULL, 'Sieć');"
			+ "INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn główny'), (2, 'SKL', 'Sklep');";

		/// <summary>
		/// Wybory and Ustaw index the choice arrays by this order, so a new control needs a
		/// matching position in every array.
		/// </summary>
		static readonly string[] Pola = { "txtSkrot", "cmbKodKreskowy", "cmbTypDok", "chPrefix", "cmbTypCeny",
			"cmbKodKreskowyCennik", "cmbTypCenyCennik", "cmbSymbolOdbiorcy", "cmbMagazyny",
			"chTowaryNieaktywneCennik", "chTowaryZeroweCennik", "txtKatalog", "txtKatalogCennik" };

		/// <summary>The dialog's choices in Pola's order: text, selected index or check.</summary>
		static object[] Wybory(Form f)
		{
			// Values are boxed as int, bool or string, which lets Assert.Equal compare two choice
			// arrays element by element.
			return Pola.Select(n => {
				Control c = Pomoc.Kontrolka<Control>(f, n);
				if (c is ComboBox) return (object)((ComboBox)c).SelectedIndex;
				if (c is CheckBox) return ((CheckBox)c).Checked;
				return c.Text;
			}).ToArray();
		}

		static void Ustaw(Form f, object[] wybory)
		{
			for (int i = 0; i < Pola.Length; i++) {
				Control c = Pomoc.Kontrolka<Control>(f, Pola[i]);
				// Each position must hold the type its control expects, or the cast throws.
				if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)wybory[i];
				else if (c is CheckBox) ((CheckBox)c).Checked = (bool)wybory[i];
				else c.Text = (string)wybory[i];
			}
		}

		static object[] Otworz(OleDbConnection con, object[] nowe)
		{
			using (frmParametry f = new frmParametry(con)) {
				f.Show();
				// These values are read before the new choices are applied, so they show what the
				// previous save left.
				object[] wczytane = Wybory(f);
				if (nowe != null) {
					Ustaw(f, nowe);
					// Saving is expected to show no message box.
					Assert.Empty(Pomoc.Kliknij(f, "cmdOK"));
				}
				return wczytane;
			}
		}

		[Fact]
		public void FirstSaveInsertsTheRecordTheSecondUpdatesItAndEveryChoiceLoadsBack()
		{
			Pomoc.Baza(Slowniki);
			DataInterface.KhParametrTable = "kh_Parametr";
			// Symbol source: item 2 is "Sieć", stored as 3 since khp_Nazwa2 is skipped; warehouse 2 is "SKL".
			object[] pierwsze = { "Sklep 1", 1, 1, false, 3, 1, 4, 2, 2, true, false, "/tmp/dowody", "/tmp/oferta" };
			object[] drugie = { "Inny", 0, 0, true, 1, 0, 5, 1, 1, false, true, "/tmp/d2", "/tmp/o2" };
			using (OleDbConnection con = new OleDbConnection(Pomoc.OleDb)) {
				con.Open();
				Otworz(con, pierwsze);
				// The first save inserted the record with all three ids set to -1. The symbol
				// source is stored as 3, and warehouse 2 lands in adr_NIP, which frmCennik reads
				// as the warehouse.
				Assert.Equal("-1 -1 -1 Sklep 1 3 2", Pomoc.Sql("SELECT adr_Id || ' ' || adr_IdObiektu || ' ' || adr_TypAdresu"
					+ " || ' ' || adr_Nazwa || ' ' || adr_Powiat || ' ' || adr_NIP FROM adr__Ewid WHERE adr_Symbol = 'Exp2ZALDAZO'"));
				// The second open loads every first choice back and then saves the second set; the
				// third open only reads.
				Assert.Equal(pierwsze, Otworz(con, drugie));
				Assert.Equal(drugie, Otworz(con, null));
			}
			// If the second save had also inserted a row, the count would be 3.
			Assert.Equal(2L, Pomoc.Sql("SELECT COUNT(*) FROM adr__Ewid"));
			RegistryKey key = Registry.CurrentUser.OpenSubKey(DataInterface.AppRegistryPath + "\\Parametry");
			// The last txtKatalogCennik value goes to the registry value from which frmCennik
			// reads its export folder.
			Assert.Equal("/tmp/o2", key.GetValue("FolderCennik"));
		}

		[Fact]
		public void CancellingAFolderDialogKeepsBothSavedFolders()
		{
			Pomoc.Baza(Slowniki);
			DataInterface.KhParametrTable = "kh_Parametr";
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry")) {
				key.SetValue("Folder", "/tmp/dowody");
				key.SetValue("FolderCennik", "/tmp/oferta");
			}
			using (OleDbConnection con = new OleDbConnection(Pomoc.OleDb))
			using (frmParametry f = new frmParametry(con)) {
				con.Open();
				f.Show();
				// Pomoc closes each folder dialog as soon as it comes up: the user's cancel.
				Assert.Equal(new[] { "Browse For Folder" }, Pomoc.Kliknij(f, "btnKatalog"));
				Assert.Equal(new[] { "Browse For Folder" }, Pomoc.Kliknij(f, "btnKatalogCennik"));
				// After both cancels, the boxes still show the folders saved in the registry.
				Assert.Equal(new[] { "/tmp/dowody", "/tmp/oferta" }, new[] { Pomoc.Kontrolka<TextBox>(f, "txtKatalog").Text,
					Pomoc.Kontrolka<TextBox>(f, "txtKatalogCennik").Text });
			}
		}

		[Fact]
		public void ListsTheNonEmptyCustomFieldNamesAndTheWarehouses()
		{
			Pomoc.Baza(Slowniki);
			DataInterface.KhParametrTable = "kh_Parametr";
			using (OleDbConnection con = new OleDbConnection(Pomoc.OleDb))
			using (frmParametry f = new frmParametry(con)) {
				con.Open();
				f.Show();
				// The NULL khp_Nazwa2 is left out, and Sieć keeps its field number 3. The
				// warehouse list starts with value 0, which matches the export's warehouse 0
				// meaning all warehouses.
				Assert.Equal(new[] { "Symbol kontrahenta:0", "Region:1", "Sieć:3" }, Pomoc.Kontrolka<ComboBox>(f, "cmbSymbolOdbiorcy")
					.Items.Cast<ComboItem>().Select(i => i.Text + ":" + i.Value));
				Assert.Equal(new[] { ">> dowolny <<:0", "MAG - Magazyn główny:1", "SKL - Sklep:2" }, Pomoc.Kontrolka<ComboBox>(f, "cmbMagazyny")
					.Items.Cast<ComboItem>().Select(i => i.Text + ":" + i.Value));
			}
		}

		[Fact]
		public void WithoutKhParametrTheNamesComeFromKhParametrG()
		{
			// After the rename only kh_ParametrG exists, with Grupa as its second name.
			Pomoc.Baza("ALTER TABLE kh_Parametr RENAME TO kh_ParametrG;"
				+ "INSERT INTO kh_ParametrG (khp_Nazwa2) VALUES ('Grupa');");
			// The table name is reset to the first table, so the assertion below shows that the
			// probe switched it.
			DataInterface.KhParametrTable = "kh_Parametr";
			app::ADODB.Connection ado = new app::ADODB.Connection();
			ado.ConnectionString = Pomoc.OleDb;
			// Behind the licence check: the probe that frmMain runs once the company has passed.
			using (frmMain main = new frmMain(ado)) {
				OleDbConnection con = (OleDbConnection)typeof(frmMain).GetField("m_Connection",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main);
				con.Open();
				typeof(frmMain).GetMethod("SetKhParameterTable", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).Invoke(main, null);
				Assert.Equal("kh_ParametrG", DataInterface.KhParametrTable);
				using (frmParametry f = new frmParametry(con)) {
					f.Show();
					Assert.Equal(new[] { "Symbol kontrahenta", "Grupa" }, Pomoc.Kontrolka<ComboBox>(f, "cmbSymbolOdbiorcy")
						.Items.Cast<ComboItem>().Select(i => i.Text));
				}
				con.Close();
			}
		}

		[Fact]
		public void NameBoxSelectsItsTextOnEntryAndBlocksSqlCharacters()
		{
			TextBox box = new TextBox();
			box.Text = "Sklep";
			ControlTools.TextBox_Enter(box, EventArgs.Empty);
			Assert.Equal(5, box.SelectionLength);
			// The filter keeps each character whose key press the handler marks as handled. All
			// four SQL characters are kept, and a is not.
			Assert.Equal("%';[", new string("%';[a".Where(ch => {
				KeyPressEventArgs e = new KeyPressEventArgs(ch);
				ControlTools.TextBox_KeyPress(box, e);
				return e.Handled;
			}).ToArray()));
		}
	}
}

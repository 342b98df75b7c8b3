/*
 * Edits the export settings for sales and price-list exports and stores them in two places. Folder
 * paths live in the current user's registry key "Parametry". Every other choice lives in one
 * adr__Ewid row whose adr_Symbol matches DataInterface.AppId, with each address column holding a
 * number as text. On load, the combos are first filled from the database, then set to defaults,
 * then overridden from that row. On OK, the same columns are written back through an UPDATE, or an
 * INSERT when no row exists yet.
 */
namespace Exp2ZALDAZO
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using Microsoft.Win32;
	
	/// <summary>
	/// Description of Parametry.
	/// </summary>
	public partial class frmParametry : Form
	{
		/// <summary>
		/// Connection passed in by the caller and shared by the load and OK handlers; neither
		/// handler opens or closes it.
		/// </summary>
		OleDbConnection m_Connection = null;
		
		#region Konstruktor klasy oraz destruktor
		
		/// <summary>
		/// Konstruktor klasy.
		/// </summary>
		public frmParametry(OleDbConnection A_Connection)
		{
			//Konstruktor Windows Forms'a
			InitializeComponent();
			m_Connection = A_Connection;
		}
		
		#endregion
		
		#region Zdarzenia związana z ładowaniem formatki
		
		/// <summary>
		/// Order matters here: the symbol and warehouse combos must be filled before the adr__Ewid
		/// row is read, because columns 7 and 12 are matched against their item values. Defaults
		/// are set before the row is read, so stored values only override them.
		/// </summary>
		private void FrmParametryLoad(object sender, System.EventArgs e)
		{
			OleDbCommand c = null;
			OleDbDataReader d = null;
			RegistryKey appKey = null;
			object OraValue = null;
			string S = "";
			int Id = 0;
			//Pobranie parametrów z rejestru
			appKey = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\" + "Parametry");
			if (appKey != null) {
				OraValue = appKey.GetValue("Folder", "");
				txtKatalog.Text = OraValue.ToString();
				
				OraValue = appKey.GetValue("FolderCennik", "");
				txtKatalogCennik.Text = OraValue.ToString();
				appKey.Close();
			}
			
			using ( c = new OleDbCommand()) {
					c.Connection = m_Connection;
					
					S = "SELECT khp_Nazwa1, khp_Nazwa2, khp_Nazwa3, khp_Nazwa4, khp_Nazwa5, khp_Nazwa6, khp_Nazwa7, khp_Nazwa8";
					S += " FROM " + DataInterface.KhParametrTable;
					c.CommandText = S;
					d = c.ExecuteReader();
					//
					cmbSymbolOdbiorcy.Items.Clear();
					// Items carry a value, not just text: 0 means the counterparty symbol, and
					// each non-empty khp_Nazwa column at position nI gets value nI + 1. Example:
					// if khp_Nazwa1 is empty and khp_Nazwa2 is filled, that label gets value 2 but
					// sits at combo index 1.
					cmbSymbolOdbiorcy.Items.Add(new ComboItem("Symbol kontrahenta", 0));
					// Only the first row of the parameter table is used.
					if (d.Read()) {
						for (int nI = 0; nI < d.FieldCount; nI++) {
							OraValue = d.GetValue(nI);
							if (OraValue != null && !Convert.IsDBNull(OraValue)) {
								if (OraValue.ToString().Length > 0) {
									cmbSymbolOdbiorcy.Items.Add(new ComboItem(OraValue.ToString(), nI + 1));
								}
							}
						}
					}
					// The reader must be closed before the same command runs the next query on
					// this connection.
					d.Close();
					if (cmbSymbolOdbiorcy.Items.Count > 0) {
						cmbSymbolOdbiorcy.SelectedIndex = 0;
					}
					//Wczytanie listy magazynów
					S = "SELECT mag_Id, mag_Symbol + ' - ' + mag_Nazwa FROM sl_Magazyn";
					S += " ORDER BY mag_Symbol";
					
					c.CommandText = S;
					d = c.ExecuteReader();
					// Wybór magazynu z listy
					cmbMagazyny.Items.Clear();
					// Value 0 stands for any warehouse; the other items carry mag_Id from
					// sl_Magazyn.
					cmbMagazyny.Items.Add(new ComboItem(">> dowolny <<", 0));
					while (d.Read()) {
						cmbMagazyny.Items.Add(new ComboItem(d.GetString(1), d.GetInt32(0)));
					}
					d.Close();
					if (cmbMagazyny.Items.Count > 0) {
						cmbMagazyny.SelectedIndex = 0;
					}
			}
			//
			if (cmbKodKreskowy.Items.Count > 0) {
				cmbKodKreskowy.SelectedIndex = 0;
			}
			if (cmbTypDok.Items.Count > 0) {
				cmbTypDok.SelectedIndex = 0;
			}
			if (cmbTypCeny.Items.Count > 0) {
				cmbTypCeny.SelectedIndex = 0;
			}
			chPrefix.Checked = true;
			//
			if (cmbKodKreskowyCennik.Items.Count > 0) {
				cmbKodKreskowyCennik.SelectedIndex = 0;
			}
			if (cmbTypCenyCennik.Items.Count > 0) {
				cmbTypCenyCennik.SelectedIndex = 0;
			}
			//Pobranie parametrów firmy o tym identyfikatorze
			using ( c = new OleDbCommand()) {
					c.Connection = m_Connection;
					//Pobranie informacji
					S = "SELECT adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks," +
						" adr_Skrytka, adr_NrLokalu, adr_Powiat, adr_Ulica, adr_Miejscowosc," +
						" adr_Poczta, adr_Gmina, adr_NIP" +
						" FROM adr__Ewid";
					S += " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
					c.CommandText = S;
					d = c.ExecuteReader();
					// 13 pól, od 0 do 12
					if (d.Read()) {
						OraValue = d.GetValue(0);
						if (OraValue != null && !Convert.IsDBNull(OraValue)) {
							txtSkrot.Text = OraValue.ToString();
							// Cut to 20 characters, the same limit as the box's MaxLength, then
							// trimmed.
							if (txtSkrot.Text.Length > 20) {
								txtSkrot.Text = txtSkrot.Text.Substring(0, 20);
							}
							txtSkrot.Text = txtSkrot.Text.Trim();
						}
						OraValue = d.GetValue(1);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							// Stored values are combo index + 1, so only 2 selects the second
							// item; any other number keeps the default first item.
							if (Id == 2 && cmbKodKreskowy.Items.Count > 1) {
								cmbKodKreskowy.SelectedIndex = 1;
							}
						}
						OraValue = d.GetValue(2);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							if (Id == 2 && cmbTypDok.Items.Count > 1) {
								cmbTypDok.SelectedIndex = 1;
							}
						}
						OraValue = d.GetValue(3);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							// 0 clears the box and any other number checks it; an unparsable value
							// leaves the default checked state.
							if (Id == 0) {
								chPrefix.Checked = false;
							} else {
								chPrefix.Checked = true;
							}
						}
						OraValue = d.GetValue(4);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							// Range 1 to 5 maps onto the five price items; for example, a stored 3
							// selects index 2, "Cena brutto".
							if (Id > 0 && Id < 6 && cmbTypCeny.Items.Count > 1) {
								cmbTypCeny.SelectedIndex = Id - 1;
							}
						}
						//
						OraValue = d.GetValue(5);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							if (Id == 2 && cmbKodKreskowyCennik.Items.Count > 1) {
								cmbKodKreskowyCennik.SelectedIndex = 1;
							}
						}
						OraValue = d.GetValue(6);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							// Same decoding for the six price-list price types, range 1 to 6.
							if (Id > 0 && Id < 7 && cmbTypCenyCennik.Items.Count > 1) {
								cmbTypCenyCennik.SelectedIndex = Id - 1;
							}
						}
						OraValue = d.GetValue(7); // jako indeks nie symbol w stringu
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							int OraItem = 0;
							int nFound = 0;
							// Searches by item value, not by position. If no item matches, nFound
							// stays 0 and the counterparty symbol entry is selected.
							for (int nItem = 0; nItem < cmbSymbolOdbiorcy.Items.Count; nItem++) {
								OraItem = 0;
								int.TryParse(((ComboItem)cmbSymbolOdbiorcy.Items[nItem]).Value.ToString(), out OraItem);
								if (Id == OraItem) {
									nFound = nItem;
									break;
								}
							}
							cmbSymbolOdbiorcy.SelectedIndex = nFound;
						}
						OraValue = d.GetValue(8);
						OraValue = d.GetValue(9);
						OraValue = d.GetValue(10);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							// Only 1 checks the box; any other value leaves the unchecked state
							// set by the designer.
							if (Id == 1) {
								chTowaryNieaktywneCennik.Checked = true;
							}
						}
						OraValue = d.GetValue(11);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							if (Id == 1) {
								chTowaryZeroweCennik.Checked = true;
							}
						}
						OraValue = d.GetValue(12);
						if (OraValue != null && !Convert.IsDBNull(OraValue) && int.TryParse(OraValue.ToString(), out Id)) {
							for (int nItem = 0; nItem < cmbMagazyny.Items.Count; nItem++) {
								// Compared as strings against mag_Id. With no match, ">> dowolny
								// <<" stays selected.
								if (((ComboItem)cmbMagazyny.Items[nItem]).Value.ToString() == Id.ToString()) {
									cmbMagazyny.SelectedIndex = nItem;
									break;
								}
							}
						}
					}
					d.Close();
			}
		}
		#endregion
		
		#region Zdarzenia związane z przyciskami
		
		void CmdCancelClick(object sender, System.EventArgs e)
		{
			// Nothing is saved; the registry and the database are left unchanged.
			Close();
		}
		
		
		#region Zapisanie ustawień
		private void CmdOKClick(object sender, System.EventArgs e)
		{
			OleDbCommand c = null;
			RegistryKey appKey = null;
			object OraValue = null;
			string S = "";
			//Zapisanie parametrów w rejestrze
			// sprzedaż
			int PodKod = cmbKodKreskowy.SelectedIndex + 1;
			int Dok = cmbTypDok.SelectedIndex + 1;
			int uPref = (chPrefix.Checked) ? 1 : 0;
			int TypCeny = cmbTypCeny.SelectedIndex + 1;
			// cennik
			int PodKodCennik = cmbKodKreskowyCennik.SelectedIndex + 1;
			int TypCenyCennik = cmbTypCenyCennik.SelectedIndex + 1;
			//
			int nActAdr = 0; //kod kontrahenta któremu będą prypisane parametry użytkownika
			
			// The folders are written before the database step, so they persist even if the SQL
			// below throws.
			appKey = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\" + "Parametry");
			if (appKey != null) {
				appKey.SetValue("Folder", txtKatalog.Text);
				appKey.SetValue("FolderCennik", txtKatalogCennik.Text);
				appKey.Close();
			}
			//
			using ( c = new OleDbCommand()) {
					c.Connection = m_Connection;
					// na podstawie minimalnego ID szukane jest takie które jeszcze nie występuje
					S = "SELECT MIN(adr_Id) AS w_Id FROM adr__Ewid";
					c.CommandText = S;
					OraValue = c.ExecuteScalar();
					if (OraValue != null && !Convert.IsDBNull(OraValue)) {
						int.TryParse(OraValue.ToString(), out nActAdr);
					}
					if (nActAdr > 0) {
						nActAdr = 0;
					}
					nActAdr--;
					// teraz identyfikator kontrahenta
					S = "SELECT COUNT(*) FROM adr__Ewid";
					S += " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
					c.CommandText = S;
					OraValue = c.ExecuteScalar();
					// An existing row for AppId selects UPDATE; a missing one selects INSERT.
					if (OraValue != null && !Convert.IsDBNull(OraValue) && Convert.ToInt64(OraValue) > 0) {
						// The short name is the only value sent as a parameter; OleDb binds "?" by
						// position, and each branch contains exactly one.
						S = "UPDATE adr__Ewid SET adr_Nazwa = ?,";
						S += " adr_Kod = '" + PodKod.ToString() + "',";
						S += " adr_NrDomu = '" + Dok.ToString() + "',";
						S += " adr_Telefon = '" + uPref.ToString() + "',";
						S += " adr_Faks = '" + TypCeny.ToString() + "',";
						S += " adr_Skrytka = '" + PodKodCennik.ToString() + "',";
						S += " adr_NrLokalu = '" + TypCenyCennik.ToString() + "',";
						// The casts rely on both combos holding ComboItem entries with a
						// selection, which the load handler sets up.
						S += " adr_Powiat = '" + ((ComboItem)cmbSymbolOdbiorcy.SelectedItem).Value.ToString() + "',";
						S += " adr_NIP = '" + ((ComboItem)cmbMagazyny.SelectedItem).Value.ToString() + "',";
						S += " adr_Poczta = '" + ((chTowaryNieaktywneCennik.Checked) ? "1" : "0") + "',";
						S += " adr_Gmina = '" + ((chTowaryZeroweCennik.Checked) ? "1" : "0") + "'";
						S += " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
					} else {
						S = "INSERT adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_Kod,";
						S += " adr_NrDomu, adr_Telefon, adr_Faks, adr_Skrytka, adr_NrLokalu, adr_Powiat,";
						S += " adr_NIP, adr_Poczta, adr_Gmina, adr_Symbol)";
						// The same negative id fills adr_Id, adr_IdObiektu and adr_TypAdresu.
						S += " VALUES(" + nActAdr.ToString() + ", " + nActAdr.ToString() + ", " + nActAdr.ToString() +
							", ?,";
						S += " '" + PodKod.ToString() + "', '" + Dok.ToString() + "', '" + uPref.ToString() + "',";
						S += " '" + TypCeny.ToString() + "', '" + PodKodCennik.ToString() + "', '" + TypCenyCennik.ToString() + "',";
						S += " '" + ((ComboItem)cmbSymbolOdbiorcy.SelectedItem).Value.ToString() + "',";
						S += " '" + ((ComboItem)cmbMagazyny.SelectedItem).Value.ToString() +
							"', '" + ((chTowaryNieaktywneCennik.Checked) ? "1" : "0") +
							"', '" +((chTowaryZeroweCennik.Checked) ? "1" : "0")+
							"', '" + DataInterface.AppId + "')";
					}
					c.CommandText = S;
					// Added after the text is built, so one line serves both branches; the trimmed
					// text may still be up to 20 characters.
					c.Parameters.AddWithValue("?", txtSkrot.Text.Trim());
					c.ExecuteNonQuery();
			}
		}
		#endregion
		
		#region Zdarzenie wywołane przyciskiem otwarcia folderu z plikiem
		
		void BtnKatalogClick(object sender, System.EventArgs e)
		{
			// The same dialog serves both folder buttons, so the description is reset on every
			// click.
			myFolderBrowser.Description = "Wskaż miejsce zapisu pliku DOWODY.TXT";
			// Only OK takes the chosen folder. Cancel keeps the one in the box.
			if (myFolderBrowser.ShowDialog(this) == DialogResult.OK) {
				txtKatalog.Text = myFolderBrowser.SelectedPath;
			}
		}
		
		void BtnKatalogCennikClick(object sender, System.EventArgs e)
		{
			// As with the sales folder, only OK replaces the price-list path.
			myFolderBrowser.Description = "Wskaż miejsce zapisu pliku OFERTA.TXT";
			if (myFolderBrowser.ShowDialog(this) == DialogResult.OK) {
				txtKatalogCennik.Text = myFolderBrowser.SelectedPath;
			}
		}
		
		#endregion
		#endregion
		
		#region Zdarzenia kontrolek dialogu
		
		/// <summary>
		/// Method to handle events when focus enters the box with
		/// the short company name.
		/// </summary>
		/// <param name="sender">First parameter of handle event.</param>
		/// <param name="e">Second parameter of handle event.</param>
		void TxtSkrotEnter(object sender, System.EventArgs e)
		{
			// Entering the name box selects its text, so typing replaces the loaded name.
			ControlTools.TextBox_Enter(sender, e);
		}
		
		/// <summary>
		/// Method to handle events when you press a key in the box with
		/// the short company name.
		/// </summary>
		/// <param name="sender">First parameter of handle event.</param>
		/// <param name="e">Second parameter of handle event.</param>
		void TxtSkrotKeyPress(object sender, KeyPressEventArgs e)
		{
			ControlTools.TextBox_KeyPress(sender, e);
		}
		#endregion
	}
	
	
}

/*
 * Exports sale document items from a chosen date range to DOWODY.TXT. Each click opens the form's
 * connection if needed and reads the folder and settings row through GetParametry. It then builds
 * a query whose ? markers are filled from a list kept in the same order, loads it with GetDataView
 * and writes one semicolon-separated line per item with ZapiszPlik.
 */
namespace Exp2ZALDAZO
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	
	/// <summary>
	/// Eksport pozycji dokumentów sprzedaży z wybranego okresu do pliku DOWODY.TXT.
	/// </summary>
	public partial class frmSprzedaz : Form
	{
		/// <summary>
		/// Opened on the first export, reused by later clicks and disposed when the form closes.
		/// </summary>
		OleDbConnection m_Connection = null;
		
		#region Konstruktor klasy
		
		/// <summary>
		/// Konstruktor klasy: formatka ma własne połączenie z bazą.
		/// </summary>
		public frmSprzedaz(string A_ConnectionString)
		{
			InitializeComponent();
			m_Connection = new OleDbConnection(A_ConnectionString);
		}
		
		void FrmSprzedazFormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_Connection.State == ConnectionState.Open)
				m_Connection.Close();
			m_Connection.Dispose();
		}
		
		#endregion
		
		#region Zdarzenia związane z przyciskami
		
		/// <summary>
		/// One line per document item, with the settings saved by frmParametry: adr_Nazwa the
		/// company's short name, adr_Kod the barcode, adr_NrDomu the document type, adr_Telefon the
		/// full number, adr_Faks the price type, adr_Powiat the outlet symbol, adr_NIP the warehouse.
		/// </summary>
		void CmdEksportujClick(object sender, System.EventArgs e)
		{
			string[] aParametry = new string[] { "adr_Nazwa", "adr_Kod", "adr_NrDomu", "adr_Telefon",
												"adr_Faks", "adr_Powiat", "adr_NIP" };
			// Names the SELECT's 19 columns by position, so the unnamed barcode subquery becomes
			// kk_Kod; GetDataView needs at least as many names as columns.
			string[] aPola = new string[] { "dok_Nr", "kh_Symbol", "dok_NrPelny", "dok_DataWyst",
											"tw_PodstKodKresk", "kk_Kod", "ob_Ilosc", "ob_CenaNetto",
											"ob_CenaBrutto", "ob_Rabat", "ob_CenaMag", "kh_Pole1", "kh_Pole2",
											"kh_Pole3", "kh_Pole4", "kh_Pole5", "kh_Pole6", "kh_Pole7", "kh_Pole8" };
			string strFolder = "";
			string S = "";
			
			try {
				if (m_Connection.State != ConnectionState.Open)
					m_Connection.Open();
				DataRow par = DataInterface.GetParametry(this, m_Connection, "Folder", aParametry, out strFolder);
				// A null row means GetParametry has already shown its warning.
				if (par == null)
					return;
				int nMagazyn = Convert.ToInt32(par["adr_NIP"]);
				// Types 1 to 5 pick from the array at nTypCeny - 1, so 3 gives ob_CenaBrutto; any
				// other value throws and is reported by the catch below.
				int nTypCeny = Convert.ToInt32(par["adr_Faks"]);
				// W kolejności pozycji cmbTypCeny: netto, netto po rabacie, brutto, brutto po rabacie, magazynowa.
				string strCena = new string[] { "ob_CenaNetto", "ob_CenaNetto", "ob_CenaBrutto",
												"ob_CenaBrutto", "ob_CenaMag" }[nTypCeny - 1];
				int nSymbol = Convert.ToInt32(par["adr_Powiat"]);
				// 0 keeps kh_Symbol, any other number picks a field, so 3 gives kh_Pole3.
				string strSymbol = (nSymbol == 0) ? "kh_Symbol" : "kh_Pole" + nSymbol.ToString();
				string strKod = (par["adr_Kod"].ToString() == "2") ? "kk_Kod" : "tw_PodstKodKresk";
				string strNumer = (par["adr_Telefon"].ToString() == "1") ? "dok_NrPelny" : "dok_Nr";
				// Typ dokumentu w programie: 2 - FS, 11 - WZ.
				int nTypDok = (par["adr_NrDomu"].ToString() == "2") ? 11 : 2;
				
				S = "SELECT dok_Nr, kh_Symbol, dok_NrPelny, dok_DataWyst, tw_PodstKodKresk,";
				S += " (SELECT MIN(kk_Kod) FROM tw_KodKreskowy WHERE kk_IdTowar = ob_TowId),";
				S += " ob_Ilosc, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_CenaMag,";
				S += " kh_Pole1, kh_Pole2, kh_Pole3, kh_Pole4, kh_Pole5, kh_Pole6, kh_Pole7, kh_Pole8";
				S += " FROM dok__Dokument";
				S += " INNER JOIN dok_Pozycja ON ob_DokHanId = dok_Id";
				S += " INNER JOIN tw__Towar ON tw_Id = ob_TowId";
				S += " LEFT OUTER JOIN kh__Kontrahent ON kh_Id = dok_OdbiorcaId";
				S += " WHERE (dok_Typ = ?) AND (dok_DataWyst >= ?) AND (dok_DataWyst < ?)";
				// The upper bound is midnight after the dtpDo day with a strict <, so the whole
				// last day counts. The values go in the same order as the ? markers because
				// binding is by position.
				List<object> aWartosci = new List<object> { nTypDok, dtpOd.Value.Date, dtpDo.Value.Date.AddDays(1) };
				// Magazyn 0 oznacza dowolny.
				if (nMagazyn != 0) {
					// Appended after the date markers, so its value goes last in the list.
					S += " AND (dok_MagId = ?)";
					aWartosci.Add(nMagazyn);
				}
				S += " ORDER BY dok_DataWyst, dok_Id, ob_Id";
				DataView view = DataInterface.GetDataView(m_Connection, S, aPola, aWartosci.ToArray());
				
				List<string> lines = new List<string>();
				foreach (DataRowView row in view) {
					// For types 2 and 4 the discount percent is applied, so price 100 with
					// ob_Rabat 15 gives 85.
					decimal dCena = Convert.ToDecimal(row[strCena]);
					// Ceny po rabacie: 2 - netto, 4 - brutto.
					if (nTypCeny == 2 || nTypCeny == 4)
						dCena = dCena * (100 - Convert.ToDecimal(row["ob_Rabat"])) / 100;
					// The quantity drops trailing zeros (2.5 gives "2,5"), and the price is
					// rounded half away from zero (12.345 gives "12,35"). With no customer row
					// from the LEFT JOIN, the symbol field is empty.
					lines.Add(string.Join(";", new string[] {
										par["adr_Nazwa"].ToString(),
										row[strSymbol].ToString(),
										row[strNumer].ToString(),
										Convert.ToDateTime(row["dok_DataWyst"]).ToString("yyyy-MM-dd"),
										row[strKod].ToString(),
										Convert.ToDecimal(row["ob_Ilosc"]).ToString("0.####", DataInterface.FormatLiczb),
										Math.Round(dCena, 2, MidpointRounding.AwayFromZero).ToString("0.00", DataInterface.FormatLiczb) }));
				}
				string strPlik = DataInterface.ZapiszPlik(strFolder, "DOWODY.TXT", lines);
				MessageBox.Show(this, "Zapisano wierszy: " + lines.Count.ToString() + "\nPlik: " + strPlik,
								"Eksport sprzedaży", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} catch (Exception exc) {
				MessageBox.Show(this, "Wystąpił błąd.\n" + exc.Message, "Błąd eksportu",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		#endregion
	}
}

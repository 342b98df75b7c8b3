namespace Exp2ZALDAZO
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	
	/// <summary>
	/// Eksport towarów z cenami do pliku OFERTA.TXT.
	/// </summary>
	public partial class frmCennik : Form
	{
		OleDbConnection m_Connection = null;
		
		#region Konstruktor klasy
		
		/// <summary>
		/// Konstruktor klasy: formatka ma własne połączenie z bazą.
		/// </summary>
		public frmCennik(string A_ConnectionString)
		{
			InitializeComponent();
			m_Connection = new OleDbConnection(A_ConnectionString);
		}
		
		void FrmCennikFormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_Connection.State == ConnectionState.Open)
				m_Connection.Close();
			m_Connection.Dispose();
		}
		
		#endregion
		
		#region Zdarzenia związane z przyciskami
		
		/// <summary>
		/// One line per good, with the settings saved by frmParametry: adr_Skrytka the barcode,
		/// adr_NrLokalu the price type, adr_Poczta "1" skips inactive goods, adr_Gmina "1" skips
		/// goods with zero stock in the warehouse adr_NIP (0: over all warehouses).
		/// </summary>
		void CmdEksportujClick(object sender, System.EventArgs e)
		{
			string[] aParametry = new string[] { "adr_Skrytka", "adr_NrLokalu", "adr_Poczta", "adr_Gmina", "adr_NIP" };
			string[] aPola = new string[] { "tw_PodstKodKresk", "kk_Kod", "tw_Nazwa", "tc_Cena" };
			// W kolejności pozycji cmbTypCenyCennik: detaliczna, hurtowa, specjalna brutto, potem netto.
			string[] aCeny = new string[] { "tc_CenaBrutto1", "tc_CenaBrutto2", "tc_CenaBrutto3",
											"tc_CenaNetto1", "tc_CenaNetto2", "tc_CenaNetto3" };
			List<object> aWartosci = new List<object>();
			string strFolder = "";
			string S = "";
			
			try {
				if (m_Connection.State != ConnectionState.Open)
					m_Connection.Open();
				DataRow par = DataInterface.GetParametry(this, m_Connection, "FolderCennik", aParametry, out strFolder);
				if (par == null)
					return;
				int nMagazyn = Convert.ToInt32(par["adr_NIP"]);
				string strKod = (par["adr_Skrytka"].ToString() == "2") ? "kk_Kod" : "tw_PodstKodKresk";
				
				S = "SELECT tw_PodstKodKresk,";
				S += " (SELECT MIN(kk_Kod) FROM tw_KodKreskowy WHERE kk_IdTowar = tw_Id),";
				S += " tw_Nazwa, " + aCeny[Convert.ToInt32(par["adr_NrLokalu"]) - 1];
				S += " FROM tw__Towar INNER JOIN tw_Cena ON tc_IdTowar = tw_Id";
				S += " WHERE (1 = 1)";
				if (par["adr_Poczta"].ToString() == "1")
					S += " AND (tw_Zablokowany = 0)";
				if (par["adr_Gmina"].ToString() == "1") {
					S += " AND ((SELECT SUM(st_Stan) FROM tw_Stan WHERE st_TowId = tw_Id";
					// Magazyn 0 oznacza stan ze wszystkich magazynów.
					if (nMagazyn != 0) {
						S += " AND st_MagId = ?";
						aWartosci.Add(nMagazyn);
					}
					S += ") <> 0)";
				}
				S += " ORDER BY tw_Nazwa";
				DataView view = DataInterface.GetDataView(m_Connection, S, aPola, aWartosci.ToArray());
				
				List<string> lines = new List<string>();
				foreach (DataRowView row in view) {
					lines.Add(row[strKod].ToString() + ";" + row["tw_Nazwa"].ToString() + ";"
							+ Math.Round(Convert.ToDecimal(row["tc_Cena"]), 2, MidpointRounding.AwayFromZero).ToString("0.00", DataInterface.FormatLiczb));
				}
				string strPlik = DataInterface.ZapiszPlik(strFolder, "OFERTA.TXT", lines);
				MessageBox.Show(this, "Zapisano wierszy: " + lines.Count.ToString() + "\nPlik: " + strPlik,
								"Eksport cennika", MessageBoxButtons.OK, MessageBoxIcon.Information);
			} catch (Exception exc) {
				MessageBox.Show(this, "Wystąpił błąd.\n" + exc.Message, "Błąd eksportu",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		#endregion
	}
}

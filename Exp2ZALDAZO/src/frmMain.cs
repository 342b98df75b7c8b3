/*
 * Main window: the constructor builds an OleDbConnection from the given ADODB connection's string,
 * and the Load handler opens it and keeps it open until FormClosed closes it. On load the company
 * tax number is read, reduced to digits, hashed with DataInterface.MD5 and checked against a fixed
 * list, with a cutoff date for unlisted numbers. The parameter table name is then probed. The
 * sales and price list buttons open dialogs with the connection string, while the parameters
 * button passes the open connection itself.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Exp2ZALDAZO
{
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection m_Connection;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button cmdParametry;
		private System.Windows.Forms.Button cmdCennik;
		private System.Windows.Forms.Button cmdSprzedaz;

		#region Konstruktor, ładowanie i zamknięcie formatki
		/// <summary>
		/// Expects a non-empty connection string; the trailing semicolon is ensured so the appended
		/// keywords start a new pair instead of joining the last value.
		/// </summary>
		public frmMain(ADODB.Connection con)
		{
			InitializeComponent();

			#region polaczenie
			string strPolaczenie = con.ConnectionString;
			if (!strPolaczenie[strPolaczenie.Length - 1].Equals(';'))
			{
				strPolaczenie = strPolaczenie + ";";
			}
			strPolaczenie = strPolaczenie + "Connection Timeout=100;";
			strPolaczenie = strPolaczenie + "Current Language=Polish;";
			m_Connection = new OleDbConnection(strPolaczenie);
			#endregion
		}

		private void FrmMainLoad(object sender, System.EventArgs e)
		{
            #region informacje o podmiocie

            OleDbCommand OleDbCommandRO = null;
            // Starts as today and is raised below to the newest document or finance date,
            // whichever is later.
            DateTime dateDataSystemu = System.DateTime.Today;
            // Lowercase hex MD5 hashes compared against the hash of the company's tax number
            // digits.
            string[] arrRealNIPMD5 = new string[] { "e11170b8cbd2d74102651cb967fa28e5",
                                                    "fbf09321614061e7185c8287f1942f7d",
                                                    "8a4f7aac3fe2b83a1c182540441ce416",
                                                    "bcee73955750e3f3bb8978a4e2c3bcb1",
                                                    "370b11a767d24272e710ba07293bd7db",
                                                    "d4c188cc3aed3fea24e1cb4b597d316f",
                                                    "7748bfc244a7d0a6c4db9015b1821f78",
                                                    "bceb81f915f43874cadad790532015e4",
                                                    "74d01d95a825ae383722e447e52d5cfc",
                                                    "de3cdd8a456aea78db23706b3c96f9f1",
                                                    "f38db2be0f2c34b83b2d64d9e75bca8e"
                                                  };

            string strZakonczenia = "2011-03-30";
            DateTime dateZakonczenia = System.DateTime.ParseExact(strZakonczenia, "yyyy-MM-dd",
                                        new System.Globalization.CultureInfo("pl-PL", true));


            string strePODMIOT_NIP = "";
            string strPODMIOT_NIP_MD5 = "";
            string sqlCmd = "";
            object objValue = null;

            // Any exception here, from opening the connection onward, ends in the error box and
            // closes the form.
            try
            {
                m_Connection.Open();

                #region dane podmiotu

                using (OleDbCommandRO = new OleDbCommand())
                {
                    OleDbCommandRO.Connection = m_Connection;

                    sqlCmd = "SELECT adr_NIP FROM adr__Ewid";
                    sqlCmd += " WHERE (adr_TypAdresu = 8)";
                    sqlCmd += " AND (adr_IdObiektu = 1)";

                    OleDbCommandRO.CommandText = sqlCmd;
                    objValue = OleDbCommandRO.ExecuteScalar();
                    if (!Convert.IsDBNull(objValue) && (objValue.ToString().Length > 0))
                        strePODMIOT_NIP = objValue.ToString();

                    DateTime dateDokWyst;
                    DateTime dateNzfData;

                    dateDokWyst = System.DateTime.Today;
                    dateNzfData = System.DateTime.Today;

                    sqlCmd = "SELECT MAX(dok_DataWyst) FROM dok__Dokument";
                    OleDbCommandRO.CommandText = sqlCmd;
                    objValue = OleDbCommandRO.ExecuteScalar();
                    if (!Convert.IsDBNull(objValue) && (objValue.ToString().Length > 0))
                        dateDokWyst = Convert.ToDateTime(objValue);

                    sqlCmd = "SELECT MAX(nzf_Data) FROM nz__Finanse";
                    OleDbCommandRO.CommandText = sqlCmd;
                    objValue = OleDbCommandRO.ExecuteScalar();
                    if (!Convert.IsDBNull(objValue) && (objValue.ToString().Length > 0))
                        dateNzfData = Convert.ToDateTime(objValue);

                    // If the newest document date is later than today, it becomes the system date,
                    // and a later finance date raises it again.
                    if (System.DateTime.Compare(dateDokWyst, dateDataSystemu) > 0)
                        dateDataSystemu = dateDokWyst;
                    if (System.DateTime.Compare(dateNzfData, dateDataSystemu) > 0)
                        dateDataSystemu = dateNzfData;
                }
                // Keeps only the digits, so a number written with dashes hashes the same as the
                // bare digits; with no digits the hash stays empty and matches no entry.
                for (int iII = 0; iII < strePODMIOT_NIP.Length; iII++)
                    if (Char.IsDigit(strePODMIOT_NIP, iII))
                        strPODMIOT_NIP_MD5 += strePODMIOT_NIP[iII];
                if (strPODMIOT_NIP_MD5.Length > 0)
                    strPODMIOT_NIP_MD5 = DataInterface.MD5(strPODMIOT_NIP_MD5);

                // An unlisted number is allowed while today and the newest data date are both on
                // or before the cutoff; once either is later, the form warns and closes before the
                // parameter table is probed.
                if (System.Array.FindIndex(arrRealNIPMD5, A_strNIP => (A_strNIP == strPODMIOT_NIP_MD5)) == -1)
                {
                    if (((System.DateTime.Today.CompareTo(dateZakonczenia) > 0)
                        || (dateDataSystemu.CompareTo(dateZakonczenia) > 0)))
                    {
                        MessageBox.Show(this, "Zestawienie nie jest przeznaczone do pracy z podmiotem o numerze NIP " + strePODMIOT_NIP + ".",
                                 "Niepoprawny numer NIP", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Close();
                        return;
                    }
                }
                #endregion

                // Runs only after the check passes, on the connection opened above.
                SetKhParameterTable();
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "Wystąpił błąd.\n" + exc.Message,
                             "Błąd krytyczny", System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Error);
                Close();
            }
            #endregion
        }
		/// <summary>
		/// Closes the connection opened in FrmMainLoad if it is still open, then releases it.
		/// </summary>
		private void FrmMainFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (m_Connection != null)
			{
				if (m_Connection.State == System.Data.ConnectionState.Open)
					m_Connection.Close();
				m_Connection.Dispose();
			}
		}
		#endregion

		private void CmdSprzedazClick(object sender, System.EventArgs e)
		{
            // The dialog gets the connection string rather than this form's connection; the wait
            // cursor set on this form stays until the modal dialog returns.
            using (frmSprzedaz fSprzedaz = new frmSprzedaz(m_Connection.ConnectionString))
            {
                System.Windows.Forms.Cursor cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                fSprzedaz.ShowDialog(this);
                this.Cursor = cursor;
            }
		}

		private void CmdCennikClick(object sender, System.EventArgs e)
		{
            // Same pattern as the sales export, for the price list dialog.
            using (frmCennik fCennik = new frmCennik(m_Connection.ConnectionString))
            {
                System.Windows.Forms.Cursor cursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                fCennik.ShowDialog(this);
                this.Cursor = cursor;
            }
		}
		
		private void CmdWyjscieClick(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void CmdParametryClick(object sender, System.EventArgs e)
		{
			// Shares the open connection instead of a string.
			using (frmParametry fParams = new frmParametry(m_Connection)) {
				fParams.ShowDialog(this);
			}
		}


        /// <summary>
        /// Probes the table named in DataInterface.KhParametrTable by running a query on it. If the
        /// query throws for any reason, the shared static name switches to kh_ParametrG for the
        /// rest of the process, and code reading that field afterwards sees the new name.
        /// </summary>
        private void SetKhParameterTable()
        {
            OleDbCommand OleDbCommandRO = null;
            string sqlCmd = string.Empty;

            try
            {
                using (OleDbCommandRO = new OleDbCommand())
                {
                    OleDbCommandRO.Connection = m_Connection;

                    sqlCmd = "SELECT khp_Nazwa1 FROM " + DataInterface.KhParametrTable;
                    OleDbCommandRO.CommandText = sqlCmd;
                    OleDbCommandRO.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                DataInterface.KhParametrTable = "kh_ParametrG";
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: three buttons stacked in a fixed dialog, plus the Load and FormClosed
		/// handlers that open and close the connection.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.cmdSprzedaz = new System.Windows.Forms.Button();
			this.cmdCennik = new System.Windows.Forms.Button();
			this.cmdParametry = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdSprzedaz
			// 
			this.cmdSprzedaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdSprzedaz.Image = ((System.Drawing.Image)(resources.GetObject("cmdSprzedaz.Image")));
			this.cmdSprzedaz.Location = new System.Drawing.Point(12, 12);
			this.cmdSprzedaz.Name = "cmdSprzedaz";
			this.cmdSprzedaz.Size = new System.Drawing.Size(279, 44);
			this.cmdSprzedaz.TabIndex = 0;
			this.cmdSprzedaz.Text = "Eksport sprzedaży";
			this.cmdSprzedaz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdSprzedaz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdSprzedaz.UseVisualStyleBackColor = true;
			this.cmdSprzedaz.Click += new System.EventHandler(this.CmdSprzedazClick);
			// 
			// cmdCennik
			// 
			this.cmdCennik.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdCennik.Image = ((System.Drawing.Image)(resources.GetObject("cmdCennik.Image")));
			this.cmdCennik.Location = new System.Drawing.Point(12, 62);
			this.cmdCennik.Name = "cmdCennik";
			this.cmdCennik.Size = new System.Drawing.Size(279, 44);
			this.cmdCennik.TabIndex = 1;
			this.cmdCennik.Text = "Eksport cennika";
			this.cmdCennik.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdCennik.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdCennik.UseVisualStyleBackColor = true;
			this.cmdCennik.Click += new System.EventHandler(this.CmdCennikClick);
			// 
			// cmdParametry
			// 
			this.cmdParametry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmdParametry.Image = ((System.Drawing.Image)(resources.GetObject("cmdParametry.Image")));
			this.cmdParametry.Location = new System.Drawing.Point(12, 130);
			this.cmdParametry.Name = "cmdParametry";
			this.cmdParametry.Size = new System.Drawing.Size(279, 44);
			this.cmdParametry.TabIndex = 2;
			this.cmdParametry.Text = "Parametry";
			this.cmdParametry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdParametry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdParametry.UseVisualStyleBackColor = true;
			this.cmdParametry.Click += new System.EventHandler(this.CmdParametryClick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(303, 186);
			this.Controls.Add(this.cmdParametry);
			this.Controls.Add(this.cmdCennik);
			this.Controls.Add(this.cmdSprzedaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Eksport sprzedaży do programu SKLEP";
			this.Load += new System.EventHandler(this.FrmMainLoad);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainFormClosed);
			this.ResumeLayout(false);
		}
	}
}

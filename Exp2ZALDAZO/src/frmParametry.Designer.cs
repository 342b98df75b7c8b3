namespace Exp2ZALDAZO
{
	partial class frmParametry
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox cmbMagazyny;
		private System.Windows.Forms.CheckBox chTowaryNieaktywneCennik;
		private System.Windows.Forms.CheckBox chTowaryZeroweCennik;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmbSymbolOdbiorcy;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtKatalogCennik;
		private System.Windows.Forms.Button btnKatalogCennik;
		private System.Windows.Forms.ComboBox cmbTypCenyCennik;
		private System.Windows.Forms.ComboBox cmbKodKreskowyCennik;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cmbTypCeny;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chPrefix;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbTypDok;
		private System.Windows.Forms.ComboBox cmbKodKreskowy;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSkrot;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.FolderBrowserDialog myFolderBrowser;
		private System.Windows.Forms.Button btnKatalog;
		private System.Windows.Forms.TextBox txtKatalog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		
		/// <summary>
		/// Disposing resources used by the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Method required by the Windows Forms designer.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametry));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtKatalog = new System.Windows.Forms.TextBox();
			this.btnKatalog = new System.Windows.Forms.Button();
			this.myFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSkrot = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbKodKreskowy = new System.Windows.Forms.ComboBox();
			this.cmbTypDok = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chPrefix = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbTypCeny = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbSymbolOdbiorcy = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chTowaryZeroweCennik = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.chTowaryNieaktywneCennik = new System.Windows.Forms.CheckBox();
			this.txtKatalogCennik = new System.Windows.Forms.TextBox();
			this.cmbTypCenyCennik = new System.Windows.Forms.ComboBox();
			this.btnKatalogCennik = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbKodKreskowyCennik = new System.Windows.Forms.ComboBox();
			this.cmbMagazyny = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(332, 415);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "&Anuluj";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(251, 415);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "&OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.CmdOKClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(317, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Miejsce zapisu pliku DOWODY.TXT z wyeksportowanymi danymi:";
			// 
			// txtKatalog
			// 
			this.txtKatalog.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtKatalog.Location = new System.Drawing.Point(6, 31);
			this.txtKatalog.MaxLength = 255;
			this.txtKatalog.Name = "txtKatalog";
			this.txtKatalog.ReadOnly = true;
			this.txtKatalog.Size = new System.Drawing.Size(361, 20);
			this.txtKatalog.TabIndex = 7;
			// 
			// btnKatalog
			// 
			this.btnKatalog.Location = new System.Drawing.Point(368, 30);
			this.btnKatalog.Name = "btnKatalog";
			this.btnKatalog.Size = new System.Drawing.Size(27, 21);
			this.btnKatalog.TabIndex = 0;
			this.btnKatalog.Text = "...";
			this.btnKatalog.UseVisualStyleBackColor = true;
			this.btnKatalog.Click += new System.EventHandler(this.BtnKatalogClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 82);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(156, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "Skrót firmy w programie SKLEP:";
			// 
			// txtSkrot
			// 
			this.txtSkrot.Location = new System.Drawing.Point(198, 79);
			this.txtSkrot.MaxLength = 20;
			this.txtSkrot.Name = "txtSkrot";
			this.txtSkrot.Size = new System.Drawing.Size(169, 20);
			this.txtSkrot.TabIndex = 2;
			this.txtSkrot.Enter += new System.EventHandler(this.TxtSkrotEnter);
			this.txtSkrot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtSkrotKeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 105);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "Kod kreskowy towarów:";
			// 
			// cmbKodKreskowy
			// 
			this.cmbKodKreskowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKodKreskowy.FormattingEnabled = true;
			this.cmbKodKreskowy.Items.AddRange(new object[] {
									"podstawowy",
									"dodatkowy"});
			this.cmbKodKreskowy.Location = new System.Drawing.Point(198, 102);
			this.cmbKodKreskowy.Name = "cmbKodKreskowy";
			this.cmbKodKreskowy.Size = new System.Drawing.Size(169, 21);
			this.cmbKodKreskowy.TabIndex = 3;
			// 
			// cmbTypDok
			// 
			this.cmbTypDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTypDok.FormattingEnabled = true;
			this.cmbTypDok.Items.AddRange(new object[] {
									"Faktura VAT - FS",
									"Wydanie zewnętrzne - WZ"});
			this.cmbTypDok.Location = new System.Drawing.Point(198, 55);
			this.cmbTypDok.Name = "cmbTypDok";
			this.cmbTypDok.Size = new System.Drawing.Size(169, 21);
			this.cmbTypDok.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(187, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Typ dokumentu z danymi do eksportu:";
			// 
			// chPrefix
			// 
			this.chPrefix.AutoSize = true;
			this.chPrefix.Checked = true;
			this.chPrefix.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chPrefix.Location = new System.Drawing.Point(198, 129);
			this.chPrefix.Name = "chPrefix";
			this.chPrefix.Size = new System.Drawing.Size(15, 14);
			this.chPrefix.TabIndex = 4;
			this.chPrefix.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 129);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(126, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Pełny numer dokumentu:";
			// 
			// cmbTypCeny
			// 
			this.cmbTypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTypCeny.FormattingEnabled = true;
			this.cmbTypCeny.Items.AddRange(new object[] {
									"Cena netto",
									"Cena netto po rabacie",
									"Cena brutto",
									"Cena brutto po rabacie",
									"Cena magazynowa"});
			this.cmbTypCeny.Location = new System.Drawing.Point(198, 149);
			this.cmbTypCeny.Name = "cmbTypCeny";
			this.cmbTypCeny.Size = new System.Drawing.Size(169, 21);
			this.cmbTypCeny.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(7, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 13);
			this.label6.TabIndex = 13;
			this.label6.Text = "Pobierany typ ceny:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.cmbSymbolOdbiorcy);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtKatalog);
			this.groupBox1.Controls.Add(this.cmbTypCeny);
			this.groupBox1.Controls.Add(this.btnKatalog);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.chPrefix);
			this.groupBox1.Controls.Add(this.txtSkrot);
			this.groupBox1.Controls.Add(this.cmbTypDok);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cmbKodKreskowy);
			this.groupBox1.Location = new System.Drawing.Point(5, 47);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(402, 208);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Eksport sprzedaży";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(7, 179);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(89, 13);
			this.label9.TabIndex = 14;
			this.label9.Text = "Symbol placówki:";
			// 
			// cmbSymbolOdbiorcy
			// 
			this.cmbSymbolOdbiorcy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSymbolOdbiorcy.FormattingEnabled = true;
			this.cmbSymbolOdbiorcy.Items.AddRange(new object[] {
									"Cena netto",
									"Cena netto po rabacie",
									"Cena brutto",
									"Cena brutto po rabacie",
									"Cena magazynowa"});
			this.cmbSymbolOdbiorcy.Location = new System.Drawing.Point(198, 176);
			this.cmbSymbolOdbiorcy.Name = "cmbSymbolOdbiorcy";
			this.cmbSymbolOdbiorcy.Size = new System.Drawing.Size(169, 21);
			this.cmbSymbolOdbiorcy.TabIndex = 6;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.chTowaryZeroweCennik);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.chTowaryNieaktywneCennik);
			this.groupBox2.Controls.Add(this.txtKatalogCennik);
			this.groupBox2.Controls.Add(this.cmbTypCenyCennik);
			this.groupBox2.Controls.Add(this.btnKatalogCennik);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.cmbKodKreskowyCennik);
			this.groupBox2.Location = new System.Drawing.Point(5, 261);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(402, 148);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Eksport cennika";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 127);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(205, 13);
			this.label13.TabIndex = 22;
			this.label13.Text = "Nie wczytuj towarów o stanie zerowym:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(310, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "Miejsce zapisu pliku OFERTA.TXT z wyeksportowanymi danymi:";
			// 
			// chTowaryZeroweCennik
			// 
			this.chTowaryZeroweCennik.AutoSize = true;
			this.chTowaryZeroweCennik.Location = new System.Drawing.Point(228, 127);
			this.chTowaryZeroweCennik.Name = "chTowaryZeroweCennik";
			this.chTowaryZeroweCennik.Size = new System.Drawing.Size(15, 14);
			this.chTowaryZeroweCennik.TabIndex = 4;
			this.chTowaryZeroweCennik.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(7, 81);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 13);
			this.label8.TabIndex = 6;
			this.label8.Text = "Pobierany typ ceny:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(7, 105);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(175, 13);
			this.label14.TabIndex = 20;
			this.label14.Text = "Nie wczytuj towarów nieaktywnych:";
			// 
			// chTowaryNieaktywneCennik
			// 
			this.chTowaryNieaktywneCennik.AutoSize = true;
			this.chTowaryNieaktywneCennik.Location = new System.Drawing.Point(228, 105);
			this.chTowaryNieaktywneCennik.Name = "chTowaryNieaktywneCennik";
			this.chTowaryNieaktywneCennik.Size = new System.Drawing.Size(15, 14);
			this.chTowaryNieaktywneCennik.TabIndex = 3;
			this.chTowaryNieaktywneCennik.UseVisualStyleBackColor = true;
			// 
			// txtKatalogCennik
			// 
			this.txtKatalogCennik.BackColor = System.Drawing.Color.WhiteSmoke;
			this.txtKatalogCennik.Location = new System.Drawing.Point(6, 31);
			this.txtKatalogCennik.MaxLength = 255;
			this.txtKatalogCennik.Name = "txtKatalogCennik";
			this.txtKatalogCennik.ReadOnly = true;
			this.txtKatalogCennik.Size = new System.Drawing.Size(361, 20);
			this.txtKatalogCennik.TabIndex = 3;
			// 
			// cmbTypCenyCennik
			// 
			this.cmbTypCenyCennik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTypCenyCennik.FormattingEnabled = true;
			this.cmbTypCenyCennik.Items.AddRange(new object[] {
									"Detaliczna brutto",
									"Hurtowa brutto",
									"Specjalna brutto",
									"Detaliczna netto",
									"Hurtowa netto",
									"Specjalna netto"});
			this.cmbTypCenyCennik.Location = new System.Drawing.Point(198, 78);
			this.cmbTypCenyCennik.Name = "cmbTypCenyCennik";
			this.cmbTypCenyCennik.Size = new System.Drawing.Size(169, 21);
			this.cmbTypCenyCennik.TabIndex = 2;
			// 
			// btnKatalogCennik
			// 
			this.btnKatalogCennik.Location = new System.Drawing.Point(368, 30);
			this.btnKatalogCennik.Name = "btnKatalogCennik";
			this.btnKatalogCennik.Size = new System.Drawing.Size(27, 21);
			this.btnKatalogCennik.TabIndex = 0;
			this.btnKatalogCennik.Text = "...";
			this.btnKatalogCennik.UseVisualStyleBackColor = true;
			this.btnKatalogCennik.Click += new System.EventHandler(this.BtnKatalogCennikClick);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(7, 57);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 13);
			this.label11.TabIndex = 5;
			this.label11.Text = "Kod kreskowy towarów:";
			// 
			// cmbKodKreskowyCennik
			// 
			this.cmbKodKreskowyCennik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKodKreskowyCennik.FormattingEnabled = true;
			this.cmbKodKreskowyCennik.Items.AddRange(new object[] {
									"podstawowy",
									"dodatkowy"});
			this.cmbKodKreskowyCennik.Location = new System.Drawing.Point(198, 54);
			this.cmbKodKreskowyCennik.Name = "cmbKodKreskowyCennik";
			this.cmbKodKreskowyCennik.Size = new System.Drawing.Size(169, 21);
			this.cmbKodKreskowyCennik.TabIndex = 1;
			// 
			// cmbMagazyny
			// 
			this.cmbMagazyny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMagazyny.FormattingEnabled = true;
			this.cmbMagazyny.Items.AddRange(new object[] {
									"Faktura VAT - FS",
									"Wydanie zewnętrzne - WZ"});
			this.cmbMagazyny.Location = new System.Drawing.Point(64, 6);
			this.cmbMagazyny.Name = "cmbMagazyny";
			this.cmbMagazyny.Size = new System.Drawing.Size(341, 21);
			this.cmbMagazyny.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(5, 9);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(53, 13);
			this.label10.TabIndex = 11;
			this.label10.Text = "Magazyn:";
			// 
			// frmParametry
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(413, 444);
			this.Controls.Add(this.cmbMagazyny);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParametry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parametry zestawienia";
			this.Load += new System.EventHandler(this.FrmParametryLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

namespace Exp2ZALDAZO
{
	partial class frmCennik
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdEksportuj;
		private System.Windows.Forms.Button cmdZamknij;
		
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
			this.label1 = new System.Windows.Forms.Label();
			this.cmdEksportuj = new System.Windows.Forms.Button();
			this.cmdZamknij = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(236, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Eksport towarów z cenami do pliku OFERTA.TXT.";
			// 
			// cmdEksportuj
			// 
			this.cmdEksportuj.Location = new System.Drawing.Point(129, 45);
			this.cmdEksportuj.Name = "cmdEksportuj";
			this.cmdEksportuj.Size = new System.Drawing.Size(75, 23);
			this.cmdEksportuj.TabIndex = 0;
			this.cmdEksportuj.Text = "&Eksportuj";
			this.cmdEksportuj.UseVisualStyleBackColor = true;
			this.cmdEksportuj.Click += new System.EventHandler(this.CmdEksportujClick);
			// 
			// cmdZamknij
			// 
			this.cmdZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdZamknij.Location = new System.Drawing.Point(210, 45);
			this.cmdZamknij.Name = "cmdZamknij";
			this.cmdZamknij.Size = new System.Drawing.Size(75, 23);
			this.cmdZamknij.TabIndex = 1;
			this.cmdZamknij.Text = "&Zamknij";
			this.cmdZamknij.UseVisualStyleBackColor = true;
			// 
			// frmCennik
			// 
			this.AcceptButton = this.cmdEksportuj;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdZamknij;
			this.ClientSize = new System.Drawing.Size(297, 80);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdEksportuj);
			this.Controls.Add(this.cmdZamknij);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCennik";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Eksport cennika";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCennikFormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

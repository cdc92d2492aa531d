namespace ObdeNia.UI
{
	partial class TextFontDialog
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.ComboBox cmbFont;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.PictureBox pctTest;
		private System.Windows.Forms.ComboBox cmbSize;
		private System.Windows.Forms.Label lblFont;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.CheckBox chkStrikeout;

		protected override void Dispose(bool disposing){
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(){
			this.btnOK = new System.Windows.Forms.Button();
			this.chkStrikeout = new System.Windows.Forms.CheckBox();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblFont = new System.Windows.Forms.Label();
			this.cmbSize = new System.Windows.Forms.ComboBox();
			this.pctTest = new System.Windows.Forms.PictureBox();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.cmbFont = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pctTest)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(230, 122);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// chkStrikeout
			// 
			this.chkStrikeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkStrikeout.Location = new System.Drawing.Point(120, 28);
			this.chkStrikeout.Name = "chkStrikeout";
			this.chkStrikeout.Size = new System.Drawing.Size(104, 24);
			this.chkStrikeout.TabIndex = 3;
			this.chkStrikeout.Text = "lblStrikeout";
			this.chkStrikeout.CheckedChanged += new System.EventHandler(this.ChkBoldCheckedChanged);
			// 
			// lblSize
			// 
			this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSize.Location = new System.Drawing.Point(6, 64);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(64, 23);
			this.lblSize.TabIndex = 7;
			this.lblSize.Text = "lblSize";
			// 
			// lblFont
			// 
			this.lblFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFont.Location = new System.Drawing.Point(6, 8);
			this.lblFont.Name = "lblFont";
			this.lblFont.Size = new System.Drawing.Size(100, 23);
			this.lblFont.TabIndex = 5;
			this.lblFont.Text = "lblFont";
			// 
			// cmbSize
			// 
			this.cmbSize.Location = new System.Drawing.Point(8, 80);
			this.cmbSize.Name = "cmbSize";
			this.cmbSize.Size = new System.Drawing.Size(56, 21);
			this.cmbSize.TabIndex = 4;
			this.cmbSize.Text = "8";
			this.cmbSize.SelectedIndexChanged += new System.EventHandler(this.CmbFontSelectedIndexChanged);
			this.cmbSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CmbFontKeyPress);
			// 
			// pctTest
			// 
			this.pctTest.Location = new System.Drawing.Point(152, 72);
			this.pctTest.Name = "pctTest";
			this.pctTest.Size = new System.Drawing.Size(232, 40);
			this.pctTest.TabIndex = 12;
			this.pctTest.TabStop = false;
			this.pctTest.Paint += new System.Windows.Forms.PaintEventHandler(this.PctTestPaint);
			// 
			// chkUnderline
			// 
			this.chkUnderline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUnderline.Location = new System.Drawing.Point(8, 28);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new System.Drawing.Size(104, 24);
			this.chkUnderline.TabIndex = 1;
			this.chkUnderline.Text = "lblUnderline";
			this.chkUnderline.CheckedChanged += new System.EventHandler(this.ChkBoldCheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.chkStrikeout);
			this.panel1.Controls.Add(this.chkItalic);
			this.panel1.Controls.Add(this.chkUnderline);
			this.panel1.Controls.Add(this.chkBold);
			this.panel1.Location = new System.Drawing.Point(152, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 56);
			this.panel1.TabIndex = 4;
			// 
			// chkItalic
			// 
			this.chkItalic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkItalic.Location = new System.Drawing.Point(120, 0);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(104, 24);
			this.chkItalic.TabIndex = 2;
			this.chkItalic.Text = "lblItalic";
			this.chkItalic.CheckedChanged += new System.EventHandler(this.ChkBoldCheckedChanged);
			// 
			// chkBold
			// 
			this.chkBold.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkBold.Location = new System.Drawing.Point(8, 0);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(104, 24);
			this.chkBold.TabIndex = 0;
			this.chkBold.Text = "lblBold";
			this.chkBold.CheckedChanged += new System.EventHandler(this.ChkBoldCheckedChanged);
			// 
			// cmbFont
			// 
			this.cmbFont.Location = new System.Drawing.Point(8, 24);
			this.cmbFont.Name = "cmbFont";
			this.cmbFont.Size = new System.Drawing.Size(128, 21);
			this.cmbFont.TabIndex = 3;
			this.cmbFont.Text = "comboBox1";
			this.cmbFont.SelectedIndexChanged += new System.EventHandler(this.CmbFontSelectedIndexChanged);
			this.cmbFont.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CmbFontKeyPress);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(311, 122);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "btnCancel";
			// 
			// TextFontDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 151);
			this.Controls.Add(this.pctTest);
			this.Controls.Add(this.cmbSize);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cmbFont);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblFont);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextFontDialog";
			this.ShowInTaskbar = false;
			this.Text = "TextFontDialog";
			((System.ComponentModel.ISupportInitialize)(this.pctTest)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

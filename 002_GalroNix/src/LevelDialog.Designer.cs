namespace GalroNix
{
    partial class LevelDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblLevelName = new System.Windows.Forms.Label();
            this.editLevelName = new System.Windows.Forms.TextBox();
            this.checkVisible = new System.Windows.Forms.CheckBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.editWidth = new System.Windows.Forms.NumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.editHeight = new System.Windows.Forms.NumericUpDown();
            this.lblColor = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.lblWallpaper = new System.Windows.Forms.Label();
            this.editWallpaper = new System.Windows.Forms.TextBox();
            this.btnWallpaper = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.editWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLevelName
            // 
            this.lblLevelName.AutoSize = true;
            this.lblLevelName.Location = new System.Drawing.Point(12, 15);
            this.lblLevelName.Name = "lblLevelName";
            this.lblLevelName.Text = "lblLevelName";
            // 
            // editLevelName
            // 
            this.editLevelName.Location = new System.Drawing.Point(110, 12);
            this.editLevelName.Name = "editLevelName";
            this.editLevelName.Size = new System.Drawing.Size(200, 20);
            this.editLevelName.TabIndex = 0;
            // 
            // checkVisible
            // 
            this.checkVisible.AutoSize = true;
            this.checkVisible.Location = new System.Drawing.Point(110, 40);
            this.checkVisible.Name = "checkVisible";
            this.checkVisible.TabIndex = 1;
            this.checkVisible.Text = "chkVisible";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 70);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "lblWidth";
            // 
            // editWidth
            // 
            this.editWidth.Location = new System.Drawing.Point(110, 67);
            this.editWidth.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.editWidth.Name = "editWidth";
            this.editWidth.Size = new System.Drawing.Size(80, 20);
            this.editWidth.TabIndex = 2;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(12, 96);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "lblHeight";
            // 
            // editHeight
            // 
            this.editHeight.Location = new System.Drawing.Point(110, 93);
            this.editHeight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.editHeight.Name = "editHeight";
            this.editHeight.Size = new System.Drawing.Size(80, 20);
            this.editHeight.TabIndex = 3;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 124);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "lblBgColor";
            // 
            // panelColor
            // 
            this.panelColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelColor.Location = new System.Drawing.Point(110, 120);
            this.panelColor.Name = "panelColor";
            this.panelColor.Size = new System.Drawing.Size(80, 22);
            this.panelColor.TabIndex = 4;
            this.panelColor.Click += new System.EventHandler(this.panelColor_Click);
            // 
            // lblWallpaper
            // 
            this.lblWallpaper.AutoSize = true;
            this.lblWallpaper.Location = new System.Drawing.Point(12, 153);
            this.lblWallpaper.Name = "lblWallpaper";
            this.lblWallpaper.Text = "lblWallpaper";
            // 
            // editWallpaper
            // 
            this.editWallpaper.Location = new System.Drawing.Point(110, 150);
            this.editWallpaper.Name = "editWallpaper";
            this.editWallpaper.Size = new System.Drawing.Size(170, 20);
            this.editWallpaper.TabIndex = 5;
            // 
            // btnWallpaper
            // 
            this.btnWallpaper.Location = new System.Drawing.Point(285, 148);
            this.btnWallpaper.Name = "btnWallpaper";
            this.btnWallpaper.Size = new System.Drawing.Size(25, 23);
            this.btnWallpaper.TabIndex = 6;
            this.btnWallpaper.Text = "...";
            this.btnWallpaper.Click += new System.EventHandler(this.btnWallpaper_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "btnCancel";
            // 
            // LevelDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 220);
            this.Controls.Add(this.lblLevelName);
            this.Controls.Add(this.editLevelName);
            this.Controls.Add(this.checkVisible);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.editWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.editHeight);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.lblWallpaper);
            this.Controls.Add(this.editWallpaper);
            this.Controls.Add(this.btnWallpaper);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LevelDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LevelDialog";
            ((System.ComponentModel.ISupportInitialize)(this.editWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLevelName;
        public System.Windows.Forms.TextBox editLevelName;
        public System.Windows.Forms.CheckBox checkVisible;
        private System.Windows.Forms.Label lblWidth;
        public System.Windows.Forms.NumericUpDown editWidth;
        private System.Windows.Forms.Label lblHeight;
        public System.Windows.Forms.NumericUpDown editHeight;
        private System.Windows.Forms.Label lblColor;
        public System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Label lblWallpaper;
        public System.Windows.Forms.TextBox editWallpaper;
        private System.Windows.Forms.Button btnWallpaper;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace GalroNix
{
    partial class GrabSaveDialog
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
            this.lblGrabName = new System.Windows.Forms.Label();
            this.editGrabName = new System.Windows.Forms.TextBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.comboCategory = new System.Windows.Forms.ComboBox();
            this.lblGrabInfo = new System.Windows.Forms.Label();
            this.editGrabInfo = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblGrabName
            // 
            this.lblGrabName.AutoSize = true;
            this.lblGrabName.Location = new System.Drawing.Point(12, 15);
            this.lblGrabName.Name = "lblGrabName";
            this.lblGrabName.Text = "lblGrabName";
            // 
            // editGrabName
            // 
            this.editGrabName.Location = new System.Drawing.Point(100, 12);
            this.editGrabName.Name = "editGrabName";
            this.editGrabName.Size = new System.Drawing.Size(250, 20);
            this.editGrabName.TabIndex = 0;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(12, 41);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Text = "lblCategory";
            // 
            // comboCategory
            // 
            this.comboCategory.Location = new System.Drawing.Point(100, 38);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(250, 21);
            this.comboCategory.TabIndex = 1;
            // 
            // lblGrabInfo
            // 
            this.lblGrabInfo.AutoSize = true;
            this.lblGrabInfo.Location = new System.Drawing.Point(12, 68);
            this.lblGrabInfo.Name = "lblGrabInfo";
            this.lblGrabInfo.Text = "lblGrabInfo";
            // 
            // editGrabInfo
            // 
            this.editGrabInfo.Location = new System.Drawing.Point(100, 65);
            this.editGrabInfo.Multiline = true;
            this.editGrabInfo.Name = "editGrabInfo";
            this.editGrabInfo.Size = new System.Drawing.Size(250, 80);
            this.editGrabInfo.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            // 
            // GrabSaveDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 190);
            this.Controls.Add(this.lblGrabName);
            this.Controls.Add(this.editGrabName);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.comboCategory);
            this.Controls.Add(this.lblGrabInfo);
            this.Controls.Add(this.editGrabInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GrabSaveDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GrabSaveDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblGrabName;
        public System.Windows.Forms.TextBox editGrabName;
        private System.Windows.Forms.Label lblCategory;
        public System.Windows.Forms.ComboBox comboCategory;
        private System.Windows.Forms.Label lblGrabInfo;
        public System.Windows.Forms.TextBox editGrabInfo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

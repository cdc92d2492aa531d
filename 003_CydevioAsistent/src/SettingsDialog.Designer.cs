namespace CydevioAsistent
{
    partial class SettingsDialog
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
            this.groupHouse = new System.Windows.Forms.GroupBox();
            this.lblHousePath = new System.Windows.Forms.Label();
            this.txtHousePath = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.checkDirectMode = new System.Windows.Forms.CheckBox();
            this.lblStartupLevel = new System.Windows.Forms.Label();
            this.comboStartupLevel = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupHouse.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupHouse
            // 
            this.groupHouse.Controls.Add(this.lblAddress);
            this.groupHouse.Controls.Add(this.txtAddress);
            this.groupHouse.Controls.Add(this.lblUser);
            this.groupHouse.Controls.Add(this.txtUser);
            this.groupHouse.Controls.Add(this.lblPassword);
            this.groupHouse.Controls.Add(this.txtPassword);
            this.groupHouse.Controls.Add(this.checkDirectMode);
            this.groupHouse.Controls.Add(this.lblStartupLevel);
            this.groupHouse.Controls.Add(this.comboStartupLevel);
            this.groupHouse.Location = new System.Drawing.Point(12, 44);
            this.groupHouse.Name = "groupHouse";
            this.groupHouse.Size = new System.Drawing.Size(358, 168);
            this.groupHouse.TabIndex = 1;
            this.groupHouse.TabStop = false;
            this.groupHouse.Text = "groupHouse";
            // 
            // lblHousePath
            // 
            this.lblHousePath.AutoSize = true;
            this.lblHousePath.Location = new System.Drawing.Point(12, 15);
            this.lblHousePath.Name = "lblHousePath";
            this.lblHousePath.Text = "lblHousePath";
            // 
            // txtHousePath
            // 
            this.txtHousePath.Location = new System.Drawing.Point(110, 12);
            this.txtHousePath.Name = "txtHousePath";
            this.txtHousePath.Size = new System.Drawing.Size(260, 20);
            this.txtHousePath.TabIndex = 0;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(10, 23);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "lblAddress";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(100, 20);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(180, 20);
            this.txtAddress.TabIndex = 0;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(10, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "lblUser";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(100, 48);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(180, 20);
            this.txtUser.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 79);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "lblPassword";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(100, 76);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.PasswordChar = '*';
            // 
            // checkDirectMode
            // 
            this.checkDirectMode.AutoSize = true;
            this.checkDirectMode.Location = new System.Drawing.Point(100, 104);
            this.checkDirectMode.Name = "checkDirectMode";
            this.checkDirectMode.TabIndex = 3;
            this.checkDirectMode.Text = "checkDirectMode";
            // 
            // lblStartupLevel
            // 
            this.lblStartupLevel.AutoSize = true;
            this.lblStartupLevel.Location = new System.Drawing.Point(10, 135);
            this.lblStartupLevel.Name = "lblStartupLevel";
            this.lblStartupLevel.Text = "lblStartupLevel";
            // 
            // comboStartupLevel
            // 
            this.comboStartupLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStartupLevel.Location = new System.Drawing.Point(100, 132);
            this.comboStartupLevel.Name = "comboStartupLevel";
            this.comboStartupLevel.Size = new System.Drawing.Size(180, 21);
            this.comboStartupLevel.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(214, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(295, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(382, 254);
            this.Controls.Add(this.groupHouse);
            this.Controls.Add(this.lblHousePath);
            this.Controls.Add(this.txtHousePath);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SettingsDialog";
            this.groupHouse.ResumeLayout(false);
            this.groupHouse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupHouse;
        private System.Windows.Forms.Label lblHousePath;
        private System.Windows.Forms.TextBox txtHousePath;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox checkDirectMode;
        private System.Windows.Forms.Label lblStartupLevel;
        private System.Windows.Forms.ComboBox comboStartupLevel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

namespace GalroNix
{
    partial class ProjectDialog
    {
        /// <summary>
        /// Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.editLastSave = new System.Windows.Forms.TextBox();
            this.lblLastExport = new System.Windows.Forms.Label();
            this.editLastExport = new System.Windows.Forms.TextBox();
            this.lblLastSave = new System.Windows.Forms.Label();
            this.lblProjectDescr = new System.Windows.Forms.Label();
            this.editProjectDescr = new System.Windows.Forms.TextBox();
            this.lblAuthorName = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.editProjectName = new System.Windows.Forms.TextBox();
            this.editAuthorName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBoxSize = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.editHeight = new System.Windows.Forms.TextBox();
            this.editWidth = new System.Windows.Forms.TextBox();
            this.txtVersion = new System.Windows.Forms.Label();
            this.editVersion = new System.Windows.Forms.TextBox();
            this.lblIdentifier = new System.Windows.Forms.Label();
            this.editIdentifier = new System.Windows.Forms.TextBox();
            this.groupBoxSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(419, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "btnCancel";
            // 
            // editLastSave
            // 
            this.editLastSave.Location = new System.Drawing.Point(116, 196);
            this.editLastSave.Name = "editLastSave";
            this.editLastSave.ReadOnly = true;
            this.editLastSave.Size = new System.Drawing.Size(133, 20);
            this.editLastSave.TabIndex = 8;
            // 
            // lblLastExport
            // 
            this.lblLastExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLastExport.Location = new System.Drawing.Point(7, 225);
            this.lblLastExport.Name = "lblLastExport";
            this.lblLastExport.Size = new System.Drawing.Size(103, 17);
            this.lblLastExport.TabIndex = 11;
            this.lblLastExport.Text = "lblLastExport";
            this.lblLastExport.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editLastExport
            // 
            this.editLastExport.Location = new System.Drawing.Point(116, 222);
            this.editLastExport.Name = "editLastExport";
            this.editLastExport.ReadOnly = true;
            this.editLastExport.Size = new System.Drawing.Size(133, 20);
            this.editLastExport.TabIndex = 9;
            // 
            // lblLastSave
            // 
            this.lblLastSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLastSave.Location = new System.Drawing.Point(7, 199);
            this.lblLastSave.Name = "lblLastSave";
            this.lblLastSave.Size = new System.Drawing.Size(103, 17);
            this.lblLastSave.TabIndex = 10;
            this.lblLastSave.Text = "lblLastSave";
            this.lblLastSave.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblProjectDescr
            // 
            this.lblProjectDescr.AutoSize = true;
            this.lblProjectDescr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblProjectDescr.Location = new System.Drawing.Point(255, 12);
            this.lblProjectDescr.Name = "lblProjectDescr";
            this.lblProjectDescr.Size = new System.Drawing.Size(103, 13);
            this.lblProjectDescr.TabIndex = 5;
            this.lblProjectDescr.Text = "lblProjectDescription";
            // 
            // editProjectDescr
            // 
            this.editProjectDescr.Location = new System.Drawing.Point(255, 28);
            this.editProjectDescr.Multiline = true;
            this.editProjectDescr.Name = "editProjectDescr";
            this.editProjectDescr.Size = new System.Drawing.Size(240, 224);
            this.editProjectDescr.TabIndex = 5;
            // 
            // lblAuthorName
            // 
            this.lblAuthorName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAuthorName.Location = new System.Drawing.Point(11, 67);
            this.lblAuthorName.Name = "lblAuthorName";
            this.lblAuthorName.Size = new System.Drawing.Size(99, 17);
            this.lblAuthorName.TabIndex = 3;
            this.lblAuthorName.Text = "lblAuthorName";
            this.lblAuthorName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblProjectName
            // 
            this.lblProjectName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblProjectName.Location = new System.Drawing.Point(7, 15);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(103, 17);
            this.lblProjectName.TabIndex = 13;
            this.lblProjectName.Text = "lblProjectName";
            this.lblProjectName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editProjectName
            // 
            this.editProjectName.Location = new System.Drawing.Point(116, 12);
            this.editProjectName.Name = "editProjectName";
            this.editProjectName.Size = new System.Drawing.Size(133, 20);
            this.editProjectName.TabIndex = 1;
            this.editProjectName.TextChanged += new System.EventHandler(this.EditProjectNameTextChanged);
            // 
            // editAuthorName
            // 
            this.editAuthorName.Location = new System.Drawing.Point(116, 64);
            this.editAuthorName.Name = "editAuthorName";
            this.editAuthorName.Size = new System.Drawing.Size(133, 20);
            this.editAuthorName.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(338, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBoxSize
            // 
            this.groupBoxSize.Controls.Add(this.label4);
            this.groupBoxSize.Controls.Add(this.label3);
            this.groupBoxSize.Controls.Add(this.lblHeight);
            this.groupBoxSize.Controls.Add(this.lblWidth);
            this.groupBoxSize.Controls.Add(this.editHeight);
            this.groupBoxSize.Controls.Add(this.editWidth);
            this.groupBoxSize.Location = new System.Drawing.Point(14, 119);
            this.groupBoxSize.Name = "groupBoxSize";
            this.groupBoxSize.Size = new System.Drawing.Size(235, 71);
            this.groupBoxSize.TabIndex = 14;
            this.groupBoxSize.TabStop = false;
            this.groupBoxSize.Text = "lblSize";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(167, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "px";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(167, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 16);
            this.label3.TabIndex = 17;
            this.label3.Text = "px";
            // 
            // lblHeight
            // 
            this.lblHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeight.Location = new System.Drawing.Point(6, 42);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 17);
            this.lblHeight.TabIndex = 16;
            this.lblHeight.Text = "txtHeight";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWidth
            // 
            this.lblWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWidth.Location = new System.Drawing.Point(6, 16);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(90, 17);
            this.lblWidth.TabIndex = 15;
            this.lblWidth.Text = "txtWidth";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editHeight
            // 
            this.editHeight.Location = new System.Drawing.Point(102, 39);
            this.editHeight.Name = "editHeight";
            this.editHeight.Size = new System.Drawing.Size(59, 20);
            this.editHeight.TabIndex = 4;
            // 
            // editWidth
            // 
            this.editWidth.Location = new System.Drawing.Point(102, 13);
            this.editWidth.Name = "editWidth";
            this.editWidth.Size = new System.Drawing.Size(59, 20);
            this.editWidth.TabIndex = 3;
            // 
            // txtVersion
            // 
            this.txtVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.txtVersion.Location = new System.Drawing.Point(7, 41);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(103, 17);
            this.txtVersion.TabIndex = 16;
            this.txtVersion.Text = "txtVersion";
            this.txtVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editVersion
            // 
            this.editVersion.Location = new System.Drawing.Point(116, 38);
            this.editVersion.Name = "editVersion";
            this.editVersion.ReadOnly = true;
            this.editVersion.Size = new System.Drawing.Size(133, 20);
            this.editVersion.TabIndex = 15;
            // 
            // lblIdentifier
            // 
            this.lblIdentifier.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblIdentifier.Location = new System.Drawing.Point(11, 93);
            this.lblIdentifier.Name = "lblIdentifier";
            this.lblIdentifier.Size = new System.Drawing.Size(99, 17);
            this.lblIdentifier.TabIndex = 18;
            this.lblIdentifier.Text = "lblIdentifier";
            this.lblIdentifier.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // editIdentifier
            // 
            this.editIdentifier.Location = new System.Drawing.Point(116, 90);
            this.editIdentifier.Name = "editIdentifier";
            this.editIdentifier.Size = new System.Drawing.Size(133, 20);
            this.editIdentifier.TabIndex = 17;
            // 
            // ProjectDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(506, 298);
            this.Controls.Add(this.lblIdentifier);
            this.Controls.Add(this.editIdentifier);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.editVersion);
            this.Controls.Add(this.groupBoxSize);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.editProjectName);
            this.Controls.Add(this.lblLastExport);
            this.Controls.Add(this.lblLastSave);
            this.Controls.Add(this.editLastExport);
            this.Controls.Add(this.editLastSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblProjectDescr);
            this.Controls.Add(this.editProjectDescr);
            this.Controls.Add(this.lblAuthorName);
            this.Controls.Add(this.editAuthorName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProjectDialog";
            this.groupBoxSize.ResumeLayout(false);
            this.groupBoxSize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.TextBox editAuthorName;
        public System.Windows.Forms.TextBox editProjectName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblAuthorName;
        public System.Windows.Forms.TextBox editProjectDescr;
        private System.Windows.Forms.Label lblProjectDescr;
        private System.Windows.Forms.Label lblLastSave;
        public System.Windows.Forms.TextBox editLastExport;
        private System.Windows.Forms.Label lblLastExport;
        public System.Windows.Forms.TextBox editLastSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxSize;
        public System.Windows.Forms.TextBox editHeight;
        public System.Windows.Forms.TextBox editWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label txtVersion;
        public System.Windows.Forms.TextBox editVersion;
        private System.Windows.Forms.Label lblIdentifier;
        public System.Windows.Forms.TextBox editIdentifier;
        #endregion
    }
}

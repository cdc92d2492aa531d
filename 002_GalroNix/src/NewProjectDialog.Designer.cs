namespace GalroNix
{
    partial class NewProjectDialog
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
            this.lblProjectName = new System.Windows.Forms.Label();
            this.editProjectName = new System.Windows.Forms.TextBox();
            this.lblProjectPath = new System.Windows.Forms.Label();
            this.editProjectPath = new System.Windows.Forms.TextBox();
            this.lblTemplates = new System.Windows.Forms.Label();
            this.listViewTemplates = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(12, 15);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Text = "lblProjectName";
            // 
            // editProjectName
            // 
            this.editProjectName.Location = new System.Drawing.Point(120, 12);
            this.editProjectName.Name = "editProjectName";
            this.editProjectName.Size = new System.Drawing.Size(330, 20);
            this.editProjectName.TabIndex = 0;
            // 
            // lblProjectPath
            // 
            this.lblProjectPath.AutoSize = true;
            this.lblProjectPath.Location = new System.Drawing.Point(12, 41);
            this.lblProjectPath.Name = "lblProjectPath";
            this.lblProjectPath.Text = "lblProjectPath";
            // 
            // editProjectPath
            // 
            this.editProjectPath.Location = new System.Drawing.Point(120, 38);
            this.editProjectPath.Name = "editProjectPath";
            this.editProjectPath.Size = new System.Drawing.Size(330, 20);
            this.editProjectPath.TabIndex = 1;
            // 
            // lblTemplates
            // 
            this.lblTemplates.AutoSize = true;
            this.lblTemplates.Location = new System.Drawing.Point(12, 68);
            this.lblTemplates.Name = "lblTemplates";
            this.lblTemplates.Text = "lblTemplates";
            // 
            // listViewTemplates
            // 
            this.listViewTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnDescription});
            this.listViewTemplates.FullRowSelect = true;
            this.listViewTemplates.HideSelection = false;
            this.listViewTemplates.Location = new System.Drawing.Point(12, 86);
            this.listViewTemplates.MultiSelect = false;
            this.listViewTemplates.Name = "listViewTemplates";
            this.listViewTemplates.Size = new System.Drawing.Size(438, 180);
            this.listViewTemplates.TabIndex = 2;
            this.listViewTemplates.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = "txtName";
            this.columnName.Width = 150;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "txtDescription";
            this.columnDescription.Width = 280;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(294, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(375, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            // 
            // NewProjectDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 311);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.editProjectName);
            this.Controls.Add(this.lblProjectPath);
            this.Controls.Add(this.editProjectPath);
            this.Controls.Add(this.lblTemplates);
            this.Controls.Add(this.listViewTemplates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProjectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NewProjectDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblProjectName;
        public System.Windows.Forms.TextBox editProjectName;
        private System.Windows.Forms.Label lblProjectPath;
        public System.Windows.Forms.TextBox editProjectPath;
        private System.Windows.Forms.Label lblTemplates;
        public System.Windows.Forms.ListView listViewTemplates;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

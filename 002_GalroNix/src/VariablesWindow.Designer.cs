namespace GalroNix
{
    partial class VariablesWindow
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
            this.listViewVariables = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewVariables
            // 
            this.listViewVariables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnValue});
            this.listViewVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewVariables.FullRowSelect = true;
            this.listViewVariables.Name = "listViewVariables";
            this.listViewVariables.TabIndex = 0;
            this.listViewVariables.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = "txtName";
            this.columnName.Width = 150;
            // 
            // columnValue
            // 
            this.columnValue.Text = "txtValue";
            this.columnValue.Width = 70;
            // 
            // VariablesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 240);
            this.Controls.Add(this.listViewVariables);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "VariablesWindow";
            this.ShowInTaskbar = false;
            this.Text = "VariablesWindow";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.VariablesWindow_Closing);
            this.VisibleChanged += new System.EventHandler(this.VariablesWindow_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewVariables;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
    }
}

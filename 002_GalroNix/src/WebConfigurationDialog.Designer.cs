namespace GalroNix
{
    partial class WebConfigurationDialog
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
            this.treeViewSpaces = new System.Windows.Forms.TreeView();
            this.panelSpace = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.editName = new System.Windows.Forms.TextBox();
            this.lblRoom = new System.Windows.Forms.Label();
            this.comboRoom = new System.Windows.Forms.ComboBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.comboLevel = new System.Windows.Forms.ComboBox();
            this.tablePages = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddSub = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelSpace.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSpaces
            // 
            this.treeViewSpaces.HideSelection = false;
            this.treeViewSpaces.Location = new System.Drawing.Point(12, 12);
            this.treeViewSpaces.Name = "treeViewSpaces";
            this.treeViewSpaces.Size = new System.Drawing.Size(220, 300);
            this.treeViewSpaces.TabIndex = 0;
            this.treeViewSpaces.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSpaces_AfterSelect);
            // 
            // panelSpace
            // 
            this.panelSpace.Controls.Add(this.lblName);
            this.panelSpace.Controls.Add(this.editName);
            this.panelSpace.Controls.Add(this.lblRoom);
            this.panelSpace.Controls.Add(this.comboRoom);
            this.panelSpace.Controls.Add(this.lblLevel);
            this.panelSpace.Controls.Add(this.comboLevel);
            this.panelSpace.Controls.Add(this.tablePages);
            this.panelSpace.Location = new System.Drawing.Point(240, 12);
            this.panelSpace.Name = "panelSpace";
            this.panelSpace.Size = new System.Drawing.Size(300, 300);
            this.panelSpace.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(0, 3);
            this.lblName.Name = "lblName";
            this.lblName.Text = "lblName";
            // 
            // editName
            // 
            this.editName.Location = new System.Drawing.Point(100, 0);
            this.editName.Name = "editName";
            this.editName.Size = new System.Drawing.Size(200, 20);
            this.editName.TabIndex = 0;
            this.editName.TextChanged += new System.EventHandler(this.editName_TextChanged);
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.Location = new System.Drawing.Point(0, 29);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Text = "lblRoom";
            // 
            // comboRoom
            // 
            this.comboRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRoom.Location = new System.Drawing.Point(100, 26);
            this.comboRoom.Name = "comboRoom";
            this.comboRoom.Size = new System.Drawing.Size(200, 21);
            this.comboRoom.TabIndex = 1;
            this.comboRoom.SelectedIndexChanged += new System.EventHandler(this.comboRoom_SelectedIndexChanged);
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(0, 56);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Text = "lblLevel";
            // 
            // comboLevel
            // 
            this.comboLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLevel.Location = new System.Drawing.Point(100, 53);
            this.comboLevel.Name = "comboLevel";
            this.comboLevel.Size = new System.Drawing.Size(200, 21);
            this.comboLevel.TabIndex = 2;
            this.comboLevel.SelectedIndexChanged += new System.EventHandler(this.comboLevel_SelectedIndexChanged);
            // 
            // tablePages
            // 
            this.tablePages.ColumnCount = 2;
            this.tablePages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tablePages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePages.Location = new System.Drawing.Point(0, 82);
            this.tablePages.Name = "tablePages";
            this.tablePages.Size = new System.Drawing.Size(300, 218);
            this.tablePages.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 320);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddSub
            // 
            this.btnAddSub.Location = new System.Drawing.Point(87, 320);
            this.btnAddSub.Name = "btnAddSub";
            this.btnAddSub.Size = new System.Drawing.Size(70, 23);
            this.btnAddSub.TabIndex = 3;
            this.btnAddSub.Text = "btnAddSub";
            this.btnAddSub.Click += new System.EventHandler(this.btnAddSub_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(162, 320);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(384, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(465, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "btnCancel";
            // 
            // WebConfigurationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(552, 355);
            this.Controls.Add(this.treeViewSpaces);
            this.Controls.Add(this.panelSpace);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddSub);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebConfigurationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WebConfigurationDialog";
            this.panelSpace.ResumeLayout(false);
            this.panelSpace.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.TreeView treeViewSpaces;
        private System.Windows.Forms.Panel panelSpace;
        private System.Windows.Forms.Label lblName;
        public System.Windows.Forms.TextBox editName;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.ComboBox comboRoom;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.ComboBox comboLevel;
        private System.Windows.Forms.TableLayoutPanel tablePages;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddSub;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

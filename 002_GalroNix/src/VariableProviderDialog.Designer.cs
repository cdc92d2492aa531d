using ObdeNia;

namespace GalroNix
{
    partial class VariableProviderDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.treeViewComponents = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnAddToFavorites = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtSelectedValue = new System.Windows.Forms.TextBox();
            this.listViewFavorites = new System.Windows.Forms.ListView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnRemoveFromFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.groupView = new System.Windows.Forms.GroupBox();
            this.checkUsed = new System.Windows.Forms.CheckBox();
            this.checkStrict = new System.Windows.Forms.CheckBox();
            this.checkDrivers = new System.Windows.Forms.CheckBox();
            this.checkDevices = new System.Windows.Forms.CheckBox();
            this.checkRoom = new System.Windows.Forms.CheckBox();
            this.groupTypeFilter = new System.Windows.Forms.GroupBox();
            this.checkString = new System.Windows.Forms.CheckBox();
            this.checkCalendar = new System.Windows.Forms.CheckBox();
            this.checkBools = new System.Windows.Forms.CheckBox();
            this.checkNumbers = new System.Windows.Forms.CheckBox();
            this.groupAccessFilter = new System.Windows.Forms.GroupBox();
            this.checkServiceWrite = new System.Windows.Forms.RadioButton();
            this.checkServiceRead = new System.Windows.Forms.RadioButton();
            this.checkUserWrite = new System.Windows.Forms.RadioButton();
            this.checkUserRead = new System.Windows.Forms.RadioButton();
            this.checkAccessAll = new System.Windows.Forms.RadioButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.groupView.SuspendLayout();
            this.groupTypeFilter.SuspendLayout();
            this.groupAccessFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(493, 480);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(574, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupView);
            this.splitContainer1.Panel2.Controls.Add(this.groupTypeFilter);
            this.splitContainer1.Panel2.Controls.Add(this.groupAccessFilter);
            this.splitContainer1.Size = new System.Drawing.Size(649, 471);
            this.splitContainer1.SplitterDistance = 446;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.treeViewComponents);
            this.splitContainer2.Panel1.Controls.Add(this.txtSelectedValue);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.listViewFavorites);
            this.splitContainer2.Size = new System.Drawing.Size(446, 471);
            this.splitContainer2.SplitterDistance = 374;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 2;
            // 
            // treeViewComponents
            // 
            this.treeViewComponents.ContextMenuStrip = this.contextMenuStrip1;
            this.treeViewComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewComponents.FullRowSelect = true;
            this.treeViewComponents.HideSelection = false;
            this.treeViewComponents.ImageIndex = 0;
            this.treeViewComponents.ImageList = this.imageList1;
            this.treeViewComponents.Location = new System.Drawing.Point(0, 20);
            this.treeViewComponents.Name = "treeViewComponents";
            this.treeViewComponents.SelectedImageIndex = 0;
            this.treeViewComponents.Size = new System.Drawing.Size(444, 352);
            this.treeViewComponents.TabIndex = 1;
            this.treeViewComponents.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewComponents_AfterSelect);
            this.treeViewComponents.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewComponents_NodeMouseClick);
            this.treeViewComponents.DoubleClick += new System.EventHandler(this.treeViewComponents_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnAddToFavorites});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(176, 26);
            // 
            // mnAddToFavorites
            // 
            this.mnAddToFavorites.Name = "mnAddToFavorites";
            this.mnAddToFavorites.Size = new System.Drawing.Size(175, 22);
            this.mnAddToFavorites.Text = "mnAddToFavorites";
            this.mnAddToFavorites.Click += new System.EventHandler(this.mnAddToFavorites_Click);
            // 
            // imageList1
            // 
            this.imageList1.Images.AddRange(IconResources.ImageList(6));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "category.png");
            this.imageList1.Images.SetKeyName(1, "device.png");
            this.imageList1.Images.SetKeyName(2, "driver.png");
            this.imageList1.Images.SetKeyName(3, "widget.png");
            this.imageList1.Images.SetKeyName(4, "room.png");
            this.imageList1.Images.SetKeyName(5, "variable.png");
            // 
            // txtSelectedValue
            // 
            this.txtSelectedValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSelectedValue.Location = new System.Drawing.Point(0, 0);
            this.txtSelectedValue.Name = "txtSelectedValue";
            this.txtSelectedValue.Size = new System.Drawing.Size(444, 20);
            this.txtSelectedValue.TabIndex = 0;
            this.txtSelectedValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSelectedValue_KeyPress);
            // 
            // listViewFavorites
            // 
            this.listViewFavorites.ContextMenuStrip = this.contextMenuStrip2;
            this.listViewFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFavorites.Location = new System.Drawing.Point(0, 0);
            this.listViewFavorites.MultiSelect = false;
            this.listViewFavorites.Name = "listViewFavorites";
            this.listViewFavorites.Size = new System.Drawing.Size(444, 90);
            this.listViewFavorites.SmallImageList = this.imageList1;
            this.listViewFavorites.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.listViewFavorites.TabIndex = 0;
            this.listViewFavorites.UseCompatibleStateImageBehavior = false;
            this.listViewFavorites.View = System.Windows.Forms.View.List;
            this.listViewFavorites.SelectedIndexChanged += new System.EventHandler(this.listViewFavorites_SelectedIndexChanged);
            this.listViewFavorites.Click += new System.EventHandler(this.listViewFavorites_Click);
            this.listViewFavorites.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewFavorites_MouseDoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRemoveFromFavorite});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(136, 26);
            // 
            // mnRemoveFromFavorite
            // 
            this.mnRemoveFromFavorite.Name = "mnRemoveFromFavorite";
            this.mnRemoveFromFavorite.Size = new System.Drawing.Size(135, 22);
            this.mnRemoveFromFavorite.Text = "btnRemove";
            this.mnRemoveFromFavorite.Click += new System.EventHandler(this.mnRemoveFromFavorite_Click);
            // 
            // groupView
            // 
            this.groupView.Controls.Add(this.checkUsed);
            this.groupView.Controls.Add(this.checkStrict);
            this.groupView.Controls.Add(this.checkDrivers);
            this.groupView.Controls.Add(this.checkDevices);
            this.groupView.Controls.Add(this.checkRoom);
            this.groupView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupView.Location = new System.Drawing.Point(13, 11);
            this.groupView.Name = "groupView";
            this.groupView.Size = new System.Drawing.Size(174, 146);
            this.groupView.TabIndex = 8;
            this.groupView.TabStop = false;
            this.groupView.Text = "txtFilter";
            // 
            // checkUsed
            // 
            this.checkUsed.AutoSize = true;
            this.checkUsed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkUsed.Location = new System.Drawing.Point(8, 44);
            this.checkUsed.Name = "checkUsed";
            this.checkUsed.Size = new System.Drawing.Size(95, 18);
            this.checkUsed.TabIndex = 4;
            this.checkUsed.Text = "txtShowUsed";
            this.checkUsed.UseVisualStyleBackColor = true;
            this.checkUsed.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkStrict
            // 
            this.checkStrict.AutoSize = true;
            this.checkStrict.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkStrict.Location = new System.Drawing.Point(8, 20);
            this.checkStrict.Name = "checkStrict";
            this.checkStrict.Size = new System.Drawing.Size(91, 18);
            this.checkStrict.TabIndex = 0;
            this.checkStrict.Text = "txtStrictType";
            this.checkStrict.UseVisualStyleBackColor = true;
            this.checkStrict.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkDrivers
            // 
            this.checkDrivers.AutoSize = true;
            this.checkDrivers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkDrivers.Location = new System.Drawing.Point(8, 74);
            this.checkDrivers.Name = "checkDrivers";
            this.checkDrivers.Size = new System.Drawing.Size(123, 18);
            this.checkDrivers.TabIndex = 1;
            this.checkDrivers.Text = "componentsDrivers";
            this.checkDrivers.UseVisualStyleBackColor = true;
            this.checkDrivers.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkDevices
            // 
            this.checkDevices.AutoSize = true;
            this.checkDevices.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkDevices.Location = new System.Drawing.Point(8, 98);
            this.checkDevices.Name = "checkDevices";
            this.checkDevices.Size = new System.Drawing.Size(129, 18);
            this.checkDevices.TabIndex = 2;
            this.checkDevices.Text = "componentsDevices";
            this.checkDevices.UseVisualStyleBackColor = true;
            this.checkDevices.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkRoom
            // 
            this.checkRoom.AutoSize = true;
            this.checkRoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkRoom.Location = new System.Drawing.Point(8, 122);
            this.checkRoom.Name = "checkRoom";
            this.checkRoom.Size = new System.Drawing.Size(123, 18);
            this.checkRoom.TabIndex = 3;
            this.checkRoom.Text = "componentsRooms";
            this.checkRoom.UseVisualStyleBackColor = true;
            this.checkRoom.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // groupTypeFilter
            // 
            this.groupTypeFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTypeFilter.Controls.Add(this.checkString);
            this.groupTypeFilter.Controls.Add(this.checkCalendar);
            this.groupTypeFilter.Controls.Add(this.checkBools);
            this.groupTypeFilter.Controls.Add(this.checkNumbers);
            this.groupTypeFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupTypeFilter.Location = new System.Drawing.Point(13, 163);
            this.groupTypeFilter.Name = "groupTypeFilter";
            this.groupTypeFilter.Size = new System.Drawing.Size(174, 130);
            this.groupTypeFilter.TabIndex = 5;
            this.groupTypeFilter.TabStop = false;
            this.groupTypeFilter.Text = "txtType";
            // 
            // checkString
            // 
            this.checkString.Checked = true;
            this.checkString.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkString.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkString.Location = new System.Drawing.Point(8, 97);
            this.checkString.Name = "checkString";
            this.checkString.Size = new System.Drawing.Size(104, 24);
            this.checkString.TabIndex = 3;
            this.checkString.Text = "txtStringTypes";
            this.checkString.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkCalendar
            // 
            this.checkCalendar.Checked = true;
            this.checkCalendar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkCalendar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkCalendar.Location = new System.Drawing.Point(8, 71);
            this.checkCalendar.Name = "checkCalendar";
            this.checkCalendar.Size = new System.Drawing.Size(104, 24);
            this.checkCalendar.TabIndex = 2;
            this.checkCalendar.Text = "txtCalendarTypes";
            this.checkCalendar.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkBools
            // 
            this.checkBools.Checked = true;
            this.checkBools.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBools.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBools.Location = new System.Drawing.Point(8, 45);
            this.checkBools.Name = "checkBools";
            this.checkBools.Size = new System.Drawing.Size(104, 24);
            this.checkBools.TabIndex = 1;
            this.checkBools.Text = "txtLogicalTypes";
            this.checkBools.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkNumbers
            // 
            this.checkNumbers.Checked = true;
            this.checkNumbers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNumbers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkNumbers.Location = new System.Drawing.Point(8, 19);
            this.checkNumbers.Name = "checkNumbers";
            this.checkNumbers.Size = new System.Drawing.Size(104, 24);
            this.checkNumbers.TabIndex = 0;
            this.checkNumbers.Text = "txtNumberTypes";
            this.checkNumbers.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // groupAccessFilter
            // 
            this.groupAccessFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAccessFilter.Controls.Add(this.checkAccessAll);
            this.groupAccessFilter.Controls.Add(this.checkServiceWrite);
            this.groupAccessFilter.Controls.Add(this.checkServiceRead);
            this.groupAccessFilter.Controls.Add(this.checkUserWrite);
            this.groupAccessFilter.Controls.Add(this.checkUserRead);
            this.groupAccessFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupAccessFilter.Location = new System.Drawing.Point(13, 299);
            this.groupAccessFilter.Name = "groupAccessFilter";
            this.groupAccessFilter.Size = new System.Drawing.Size(174, 161);
            this.groupAccessFilter.TabIndex = 7;
            this.groupAccessFilter.TabStop = false;
            this.groupAccessFilter.Text = "txtAccess";
            // 
            // checkServiceWrite
            // 
            this.checkServiceWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkServiceWrite.Location = new System.Drawing.Point(6, 129);
            this.checkServiceWrite.Name = "checkServiceWrite";
            this.checkServiceWrite.Size = new System.Drawing.Size(104, 24);
            this.checkServiceWrite.TabIndex = 3;
            this.checkServiceWrite.Text = "txtServiceWrite";
            this.checkServiceWrite.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkServiceRead
            // 
            this.checkServiceRead.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkServiceRead.Location = new System.Drawing.Point(6, 105);
            this.checkServiceRead.Name = "checkServiceRead";
            this.checkServiceRead.Size = new System.Drawing.Size(104, 24);
            this.checkServiceRead.TabIndex = 2;
            this.checkServiceRead.Text = "txtServiceRead";
            this.checkServiceRead.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkUserWrite
            // 
            this.checkUserWrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkUserWrite.Location = new System.Drawing.Point(6, 74);
            this.checkUserWrite.Name = "checkUserWrite";
            this.checkUserWrite.Size = new System.Drawing.Size(104, 24);
            this.checkUserWrite.TabIndex = 1;
            this.checkUserWrite.Text = "txtUserWrite";
            this.checkUserWrite.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkUserRead
            // 
            this.checkUserRead.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkUserRead.Location = new System.Drawing.Point(6, 50);
            this.checkUserRead.Name = "checkUserRead";
            this.checkUserRead.Size = new System.Drawing.Size(104, 24);
            this.checkUserRead.TabIndex = 0;
            this.checkUserRead.Text = "txtUserRead";
            this.checkUserRead.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // checkAccessAll
            // 
            this.checkAccessAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkAccessAll.Location = new System.Drawing.Point(6, 19);
            this.checkAccessAll.Name = "checkAccessAll";
            this.checkAccessAll.Size = new System.Drawing.Size(104, 24);
            this.checkAccessAll.TabIndex = 4;
            this.checkAccessAll.Text = "vše";
            this.checkAccessAll.CheckedChanged += new System.EventHandler(this.checkStrict_CheckedChanged);
            // 
            // VariableProviderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(651, 512);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariableProviderDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VariableProviderDialog";
            this.Shown += new System.EventHandler(this.VariableDialog_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.groupView.ResumeLayout(false);
            this.groupView.PerformLayout();
            this.groupTypeFilter.ResumeLayout(false);
            this.groupAccessFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeViewComponents;
        private System.Windows.Forms.TextBox txtSelectedValue;
        private System.Windows.Forms.CheckBox checkDevices;
        private System.Windows.Forms.CheckBox checkDrivers;
        private System.Windows.Forms.CheckBox checkStrict;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox checkRoom;
        private System.Windows.Forms.GroupBox groupAccessFilter;
        private System.Windows.Forms.RadioButton checkServiceWrite;
        private System.Windows.Forms.RadioButton checkServiceRead;
        private System.Windows.Forms.RadioButton checkUserWrite;
        private System.Windows.Forms.RadioButton checkUserRead;
        private System.Windows.Forms.GroupBox groupTypeFilter;
        private System.Windows.Forms.CheckBox checkString;
        private System.Windows.Forms.CheckBox checkCalendar;
        private System.Windows.Forms.CheckBox checkBools;
        private System.Windows.Forms.CheckBox checkNumbers;
        private System.Windows.Forms.GroupBox groupView;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView listViewFavorites;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnAddToFavorites;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem mnRemoveFromFavorite;
        private System.Windows.Forms.CheckBox checkUsed;
        private System.Windows.Forms.RadioButton checkAccessAll;
    }
}

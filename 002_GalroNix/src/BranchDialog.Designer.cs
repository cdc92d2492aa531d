namespace GalroNix
{
    partial class BranchDialog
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
            this.tabPageHangs = new System.Windows.Forms.TabPage();
            this.listViewHangs = new System.Windows.Forms.ListView();
            this.columnComponentName = new System.Windows.Forms.ColumnHeader();
            this.columnVariableName = new System.Windows.Forms.ColumnHeader();
            this.columnInformationsName = new System.Windows.Forms.ColumnHeader();
            this.listViewConditions = new System.Windows.Forms.ListView();
            this.columnConditionName = new System.Windows.Forms.ColumnHeader();
            this.columnConditionValue = new System.Windows.Forms.ColumnHeader();
            this.columnConditionCurValue = new System.Windows.Forms.ColumnHeader();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelCondition = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabPageConditions = new System.Windows.Forms.TabPage();
            this.listViewInformations = new System.Windows.Forms.ListView();
            this.columnInformationsValue = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInformations = new System.Windows.Forms.TabPage();
            this.tabPageHangs.SuspendLayout();
            this.panelCondition.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.tabPageConditions.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageInformations.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageHangs
            // 
            this.tabPageHangs.Controls.Add(this.listViewHangs);
            this.tabPageHangs.Location = new System.Drawing.Point(4, 22);
            this.tabPageHangs.Name = "tabPageHangs";
            this.tabPageHangs.Size = new System.Drawing.Size(282, 286);
            this.tabPageHangs.TabIndex = 1;
            this.tabPageHangs.Text = "tabPageHangs";
            // 
            // listViewHangs
            // 
            this.listViewHangs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnComponentName,
            this.columnVariableName});
            this.listViewHangs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHangs.FullRowSelect = true;
            this.listViewHangs.GridLines = true;
            this.listViewHangs.Location = new System.Drawing.Point(0, 0);
            this.listViewHangs.Name = "listViewHangs";
            this.listViewHangs.Size = new System.Drawing.Size(282, 286);
            this.listViewHangs.TabIndex = 0;
            this.listViewHangs.UseCompatibleStateImageBehavior = false;
            this.listViewHangs.View = System.Windows.Forms.View.Details;
            // 
            // columnComponentName
            // 
            this.columnComponentName.Text = "txtName";
            this.columnComponentName.Width = 144;
            // 
            // columnVariableName
            // 
            this.columnVariableName.Text = "txtVariable";
            this.columnVariableName.Width = 133;
            // 
            // columnInformationsName
            // 
            this.columnInformationsName.Text = "txtName";
            this.columnInformationsName.Width = 137;
            // 
            // listViewConditions
            // 
            this.listViewConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnConditionName,
            this.columnConditionValue,
            this.columnConditionCurValue});
            this.listViewConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewConditions.FullRowSelect = true;
            this.listViewConditions.GridLines = true;
            this.listViewConditions.Location = new System.Drawing.Point(0, 0);
            this.listViewConditions.Name = "listViewConditions";
            this.listViewConditions.Size = new System.Drawing.Size(282, 286);
            this.listViewConditions.TabIndex = 0;
            this.listViewConditions.UseCompatibleStateImageBehavior = false;
            this.listViewConditions.View = System.Windows.Forms.View.Details;
            // 
            // columnConditionName
            // 
            this.columnConditionName.Text = "txtName";
            this.columnConditionName.Width = 85;
            // 
            // columnConditionValue
            // 
            this.columnConditionValue.Text = "txtValue";
            this.columnConditionValue.Width = 93;
            // 
            // columnConditionCurValue
            // 
            this.columnConditionCurValue.Text = "txtCurrentValue";
            this.columnConditionCurValue.Width = 96;
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(280, 62);
            this.labelInfo.TabIndex = 0;
            // 
            // panelCondition
            // 
            this.panelCondition.Controls.Add(this.listViewConditions);
            this.panelCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCondition.Location = new System.Drawing.Point(0, 0);
            this.panelCondition.Name = "panelCondition";
            this.panelCondition.Size = new System.Drawing.Size(282, 286);
            this.panelCondition.TabIndex = 2;
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInfo.Location = new System.Drawing.Point(0, 222);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(282, 64);
            this.panelInfo.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(210, 314);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "btnOK";
            // 
            // tabPageConditions
            // 
            this.tabPageConditions.Controls.Add(this.panelCondition);
            this.tabPageConditions.Location = new System.Drawing.Point(4, 22);
            this.tabPageConditions.Name = "tabPageConditions";
            this.tabPageConditions.Size = new System.Drawing.Size(282, 286);
            this.tabPageConditions.TabIndex = 0;
            this.tabPageConditions.Text = "tabPageConditions";
            // 
            // listViewInformations
            // 
            this.listViewInformations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnInformationsName,
            this.columnInformationsValue});
            this.listViewInformations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInformations.GridLines = true;
            this.listViewInformations.Location = new System.Drawing.Point(0, 0);
            this.listViewInformations.MultiSelect = false;
            this.listViewInformations.Name = "listViewInformations";
            this.listViewInformations.Size = new System.Drawing.Size(282, 222);
            this.listViewInformations.TabIndex = 3;
            this.listViewInformations.UseCompatibleStateImageBehavior = false;
            this.listViewInformations.View = System.Windows.Forms.View.Details;
            this.listViewInformations.ItemActivate += new System.EventHandler(this.listViewInformations_ItemActivate);
            // 
            // columnInformationsValue
            // 
            this.columnInformationsValue.Text = "txtValue";
            this.columnInformationsValue.Width = 127;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageHangs);
            this.tabControl1.Controls.Add(this.tabPageConditions);
            this.tabControl1.Controls.Add(this.tabPageInformations);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(290, 312);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageInformations
            // 
            this.tabPageInformations.Controls.Add(this.listViewInformations);
            this.tabPageInformations.Controls.Add(this.panelInfo);
            this.tabPageInformations.Location = new System.Drawing.Point(4, 22);
            this.tabPageInformations.Name = "tabPageInformations";
            this.tabPageInformations.Size = new System.Drawing.Size(282, 286);
            this.tabPageInformations.TabIndex = 4;
            this.tabPageInformations.Text = "tabPageInformations";
            // 
            // BranchDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(290, 343);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BranchDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BranchDialog";
            this.Resize += new System.EventHandler(this.BranchDialogResize);
            this.tabPageHangs.ResumeLayout(false);
            this.panelCondition.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.tabPageConditions.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageInformations.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnComponentName;
        private System.Windows.Forms.TabPage tabPageInformations;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ColumnHeader columnInformationsValue;
        private System.Windows.Forms.ListView listViewInformations;
        private System.Windows.Forms.ColumnHeader columnVariableName;
        private System.Windows.Forms.TabPage tabPageConditions;
        private System.Windows.Forms.ColumnHeader columnConditionValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ColumnHeader columnConditionName;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ListView listViewHangs;
        private System.Windows.Forms.ColumnHeader columnConditionCurValue;
        private System.Windows.Forms.ListView listViewConditions;
        private System.Windows.Forms.ColumnHeader columnInformationsName;
        private System.Windows.Forms.TabPage tabPageHangs;
    }
}

namespace CydevioAsistent
{
    partial class GraphGroupDialog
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.checkAutoSize = new System.Windows.Forms.CheckBox();
            this.lblRows = new System.Windows.Forms.Label();
            this.numRows = new System.Windows.Forms.NumericUpDown();
            this.lblCols = new System.Windows.Forms.Label();
            this.numCols = new System.Windows.Forms.NumericUpDown();
            this.checkGradient = new System.Windows.Forms.CheckBox();
            this.pnlStartColor = new System.Windows.Forms.Panel();
            this.pnlEndColor = new System.Windows.Forms.Panel();
            this.lblVariables = new System.Windows.Forms.Label();
            this.listVariables = new System.Windows.Forms.ListBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCols)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "lblTitle";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(110, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(250, 20);
            this.txtTitle.TabIndex = 0;
            // 
            // checkAutoSize
            // 
            this.checkAutoSize.AutoSize = true;
            this.checkAutoSize.Location = new System.Drawing.Point(12, 42);
            this.checkAutoSize.Name = "checkAutoSize";
            this.checkAutoSize.TabIndex = 1;
            this.checkAutoSize.Text = "checkAutoSize";
            this.checkAutoSize.CheckedChanged += new System.EventHandler(this.checkAutoSize_CheckedChanged);
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.Location = new System.Drawing.Point(12, 71);
            this.lblRows.Name = "lblRows";
            this.lblRows.Text = "lblRows";
            // 
            // numRows
            // 
            this.numRows.Location = new System.Drawing.Point(110, 68);
            this.numRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRows.Name = "numRows";
            this.numRows.Size = new System.Drawing.Size(60, 20);
            this.numRows.TabIndex = 2;
            this.numRows.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblCols
            // 
            this.lblCols.AutoSize = true;
            this.lblCols.Location = new System.Drawing.Point(190, 71);
            this.lblCols.Name = "lblCols";
            this.lblCols.Text = "lblCols";
            // 
            // numCols
            // 
            this.numCols.Location = new System.Drawing.Point(300, 68);
            this.numCols.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCols.Name = "numCols";
            this.numCols.Size = new System.Drawing.Size(60, 20);
            this.numCols.TabIndex = 3;
            this.numCols.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // checkGradient
            // 
            this.checkGradient.AutoSize = true;
            this.checkGradient.Location = new System.Drawing.Point(12, 100);
            this.checkGradient.Name = "checkGradient";
            this.checkGradient.TabIndex = 4;
            this.checkGradient.Text = "checkGradient";
            this.checkGradient.CheckedChanged += new System.EventHandler(this.checkAutoSize_CheckedChanged);
            // 
            // pnlStartColor
            // 
            this.pnlStartColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStartColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlStartColor.Location = new System.Drawing.Point(190, 98);
            this.pnlStartColor.Name = "pnlStartColor";
            this.pnlStartColor.Size = new System.Drawing.Size(60, 20);
            this.pnlStartColor.Click += new System.EventHandler(this.pnlStartColor_Click);
            // 
            // pnlEndColor
            // 
            this.pnlEndColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEndColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlEndColor.Location = new System.Drawing.Point(300, 98);
            this.pnlEndColor.Name = "pnlEndColor";
            this.pnlEndColor.Size = new System.Drawing.Size(60, 20);
            this.pnlEndColor.Click += new System.EventHandler(this.pnlStartColor_Click);
            // 
            // lblVariables
            // 
            this.lblVariables.AutoSize = true;
            this.lblVariables.Location = new System.Drawing.Point(12, 132);
            this.lblVariables.Name = "lblVariables";
            this.lblVariables.Text = "lblVariables";
            // 
            // listVariables
            // 
            this.listVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listVariables.IntegralHeight = false;
            this.listVariables.Location = new System.Drawing.Point(12, 150);
            this.listVariables.Name = "listVariables";
            this.listVariables.Size = new System.Drawing.Size(267, 130);
            this.listVariables.TabIndex = 5;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(285, 150);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(204, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(285, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "btnCancel";
            // 
            // GraphGroupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 322);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.checkAutoSize);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.numRows);
            this.Controls.Add(this.lblCols);
            this.Controls.Add(this.numCols);
            this.Controls.Add(this.checkGradient);
            this.Controls.Add(this.pnlStartColor);
            this.Controls.Add(this.pnlEndColor);
            this.Controls.Add(this.lblVariables);
            this.Controls.Add(this.listVariables);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphGroupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GraphGroupDialog";
            this.Load += new System.EventHandler(this.GraphGroupDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCols)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.CheckBox checkAutoSize;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.NumericUpDown numRows;
        private System.Windows.Forms.Label lblCols;
        private System.Windows.Forms.NumericUpDown numCols;
        private System.Windows.Forms.CheckBox checkGradient;
        private System.Windows.Forms.Panel pnlStartColor;
        private System.Windows.Forms.Panel pnlEndColor;
        private System.Windows.Forms.Label lblVariables;
        private System.Windows.Forms.ListBox listVariables;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}

namespace CydevioAsistent
{
    partial class CalendarSettingsDialog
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblCooling = new System.Windows.Forms.Label();
            this.lblLevel1 = new System.Windows.Forms.Label();
            this.numTemperature1 = new System.Windows.Forms.NumericUpDown();
            this.numCooling1 = new System.Windows.Forms.NumericUpDown();
            this.lblLevel2 = new System.Windows.Forms.Label();
            this.numTemperature2 = new System.Windows.Forms.NumericUpDown();
            this.numCooling2 = new System.Windows.Forms.NumericUpDown();
            this.lblLevel3 = new System.Windows.Forms.Label();
            this.numTemperature3 = new System.Windows.Forms.NumericUpDown();
            this.numCooling3 = new System.Windows.Forms.NumericUpDown();
            this.lblMin = new System.Windows.Forms.Label();
            this.numMin = new System.Windows.Forms.NumericUpDown();
            this.lblMax = new System.Windows.Forms.Label();
            this.numMax = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "lblName";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(130, 12);
            this.txtName.MaxLength = 15;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 44);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "lblColor";
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor.Location = new System.Drawing.Point(130, 40);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(70, 20);
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(130, 72);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Text = "txtTemperature";
            // 
            // lblCooling
            // 
            this.lblCooling.AutoSize = true;
            this.lblCooling.Location = new System.Drawing.Point(210, 72);
            this.lblCooling.Name = "lblCooling";
            this.lblCooling.Text = "txtCooling";
            // 
            // lblLevel1
            // 
            this.lblLevel1.AutoSize = true;
            this.lblLevel1.Location = new System.Drawing.Point(12, 99);
            this.lblLevel1.Name = "lblLevel1";
            this.lblLevel1.Text = "1";
            // 
            // numTemperature1
            // 
            this.numTemperature1.DecimalPlaces = 1;
            this.numTemperature1.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numTemperature1.Location = new System.Drawing.Point(130, 96);
            this.numTemperature1.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numTemperature1.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numTemperature1.Name = "numTemperature1";
            this.numTemperature1.Size = new System.Drawing.Size(70, 20);
            this.numTemperature1.TabIndex = 1;
            // 
            // numCooling1
            // 
            this.numCooling1.DecimalPlaces = 1;
            this.numCooling1.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numCooling1.Location = new System.Drawing.Point(210, 96);
            this.numCooling1.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCooling1.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numCooling1.Name = "numCooling1";
            this.numCooling1.Size = new System.Drawing.Size(70, 20);
            this.numCooling1.TabIndex = 2;
            // 
            // lblLevel2
            // 
            this.lblLevel2.AutoSize = true;
            this.lblLevel2.Location = new System.Drawing.Point(12, 125);
            this.lblLevel2.Name = "lblLevel2";
            this.lblLevel2.Text = "2";
            // 
            // numTemperature2
            // 
            this.numTemperature2.DecimalPlaces = 1;
            this.numTemperature2.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numTemperature2.Location = new System.Drawing.Point(130, 122);
            this.numTemperature2.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numTemperature2.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numTemperature2.Name = "numTemperature2";
            this.numTemperature2.Size = new System.Drawing.Size(70, 20);
            this.numTemperature2.TabIndex = 3;
            // 
            // numCooling2
            // 
            this.numCooling2.DecimalPlaces = 1;
            this.numCooling2.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numCooling2.Location = new System.Drawing.Point(210, 122);
            this.numCooling2.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCooling2.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numCooling2.Name = "numCooling2";
            this.numCooling2.Size = new System.Drawing.Size(70, 20);
            this.numCooling2.TabIndex = 4;
            // 
            // lblLevel3
            // 
            this.lblLevel3.AutoSize = true;
            this.lblLevel3.Location = new System.Drawing.Point(12, 151);
            this.lblLevel3.Name = "lblLevel3";
            this.lblLevel3.Text = "3";
            // 
            // numTemperature3
            // 
            this.numTemperature3.DecimalPlaces = 1;
            this.numTemperature3.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numTemperature3.Location = new System.Drawing.Point(130, 148);
            this.numTemperature3.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numTemperature3.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numTemperature3.Name = "numTemperature3";
            this.numTemperature3.Size = new System.Drawing.Size(70, 20);
            this.numTemperature3.TabIndex = 5;
            // 
            // numCooling3
            // 
            this.numCooling3.DecimalPlaces = 1;
            this.numCooling3.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numCooling3.Location = new System.Drawing.Point(210, 148);
            this.numCooling3.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCooling3.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numCooling3.Name = "numCooling3";
            this.numCooling3.Size = new System.Drawing.Size(70, 20);
            this.numCooling3.TabIndex = 6;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(12, 181);
            this.lblMin.Name = "lblMin";
            this.lblMin.Text = "lblMinTemperature";
            // 
            // numMin
            // 
            this.numMin.DecimalPlaces = 1;
            this.numMin.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numMin.Location = new System.Drawing.Point(130, 178);
            this.numMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numMin.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numMin.Name = "numMin";
            this.numMin.Size = new System.Drawing.Size(70, 20);
            this.numMin.TabIndex = 7;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(12, 207);
            this.lblMax.Name = "lblMax";
            this.lblMax.Text = "lblMaxTemperature";
            // 
            // numMax
            // 
            this.numMax.DecimalPlaces = 1;
            this.numMax.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numMax.Location = new System.Drawing.Point(130, 204);
            this.numMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numMax.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.numMax.Name = "numMax";
            this.numMax.Size = new System.Drawing.Size(70, 20);
            this.numMax.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(124, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(205, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "btnCancel";
            // 
            // CalendarSettingsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 275);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.lblCooling);
            this.Controls.Add(this.lblLevel1);
            this.Controls.Add(this.numTemperature1);
            this.Controls.Add(this.numCooling1);
            this.Controls.Add(this.lblLevel2);
            this.Controls.Add(this.numTemperature2);
            this.Controls.Add(this.numCooling2);
            this.Controls.Add(this.lblLevel3);
            this.Controls.Add(this.numTemperature3);
            this.Controls.Add(this.numCooling3);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.numMin);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.numMax);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarSettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalendarSettingsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemperature3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCooling3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblCooling;
        private System.Windows.Forms.Label lblLevel1;
        private System.Windows.Forms.NumericUpDown numTemperature1;
        private System.Windows.Forms.NumericUpDown numCooling1;
        private System.Windows.Forms.Label lblLevel2;
        private System.Windows.Forms.NumericUpDown numTemperature2;
        private System.Windows.Forms.NumericUpDown numCooling2;
        private System.Windows.Forms.Label lblLevel3;
        private System.Windows.Forms.NumericUpDown numTemperature3;
        private System.Windows.Forms.NumericUpDown numCooling3;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.NumericUpDown numMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.NumericUpDown numMax;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}

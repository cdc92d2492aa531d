namespace CydevioAsistent
{
    partial class GraphSettingsDialog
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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTitles = new System.Windows.Forms.TabPage();
            this.checkAutoTitle = new System.Windows.Forms.CheckBox();
            this.btnAxeY = new System.Windows.Forms.Button();
            this.btnAxeX = new System.Windows.Forms.Button();
            this.btnTitle = new System.Windows.Forms.Button();
            this.txtAxeY = new System.Windows.Forms.TextBox();
            this.txtAxeX = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblXAxe = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabAxes = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioGridHeavy = new System.Windows.Forms.RadioButton();
            this.radioGridRare = new System.Windows.Forms.RadioButton();
            this.radioGridNone = new System.Windows.Forms.RadioButton();
            this.checkMinGrace = new System.Windows.Forms.CheckBox();
            this.txtMinGrace = new System.Windows.Forms.TextBox();
            this.lblMinGrace = new System.Windows.Forms.Label();
            this.checkMaxGrace = new System.Windows.Forms.CheckBox();
            this.txtMaxGrace = new System.Windows.Forms.TextBox();
            this.lblMaxGrace = new System.Windows.Forms.Label();
            this.checkMajorStep = new System.Windows.Forms.CheckBox();
            this.txtMajorStep = new System.Windows.Forms.TextBox();
            this.lblMajorStep = new System.Windows.Forms.Label();
            this.tabAppearance = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkGradient = new System.Windows.Forms.CheckBox();
            this.pnlStartColor = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.pnlEndColor = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlLineColor = new System.Windows.Forms.Panel();
            this.checkCurve = new System.Windows.Forms.CheckBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabTitles.SuspendLayout();
            this.tabAxes.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(199, 217);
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
            this.btnCancel.Location = new System.Drawing.Point(280, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTitles);
            this.tabControl1.Controls.Add(this.tabAxes);
            this.tabControl1.Controls.Add(this.tabAppearance);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(359, 211);
            this.tabControl1.TabIndex = 20;
            // 
            // tabTitles
            // 
            this.tabTitles.BackColor = System.Drawing.SystemColors.Control;
            this.tabTitles.Controls.Add(this.checkAutoTitle);
            this.tabTitles.Controls.Add(this.btnAxeY);
            this.tabTitles.Controls.Add(this.btnAxeX);
            this.tabTitles.Controls.Add(this.btnTitle);
            this.tabTitles.Controls.Add(this.txtAxeY);
            this.tabTitles.Controls.Add(this.txtAxeX);
            this.tabTitles.Controls.Add(this.txtTitle);
            this.tabTitles.Controls.Add(this.label3);
            this.tabTitles.Controls.Add(this.lblXAxe);
            this.tabTitles.Controls.Add(this.lblTitle);
            this.tabTitles.Location = new System.Drawing.Point(4, 22);
            this.tabTitles.Name = "tabTitles";
            this.tabTitles.Padding = new System.Windows.Forms.Padding(3);
            this.tabTitles.Size = new System.Drawing.Size(351, 185);
            this.tabTitles.TabIndex = 0;
            this.tabTitles.Text = "txtTitles";
            // 
            // checkAutoTitle
            // 
            this.checkAutoTitle.AutoSize = true;
            this.checkAutoTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkAutoTitle.Location = new System.Drawing.Point(18, 107);
            this.checkAutoTitle.Name = "checkAutoTitle";
            this.checkAutoTitle.Size = new System.Drawing.Size(90, 18);
            this.checkAutoTitle.TabIndex = 7;
            this.checkAutoTitle.Text = "txtAutomatic";
            this.checkAutoTitle.UseVisualStyleBackColor = true;
            this.checkAutoTitle.CheckedChanged += new System.EventHandler(this.checkAutoTitle_CheckedChanged);
            // 
            // btnAxeY
            // 
            this.btnAxeY.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAxeY.Location = new System.Drawing.Point(267, 56);
            this.btnAxeY.Name = "btnAxeY";
            this.btnAxeY.Size = new System.Drawing.Size(32, 23);
            this.btnAxeY.TabIndex = 6;
            this.btnAxeY.Text = "...";
            this.btnAxeY.UseVisualStyleBackColor = true;
            this.btnAxeY.Click += new System.EventHandler(this.btnAxeY_Click);
            // 
            // btnAxeX
            // 
            this.btnAxeX.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAxeX.Location = new System.Drawing.Point(267, 10);
            this.btnAxeX.Name = "btnAxeX";
            this.btnAxeX.Size = new System.Drawing.Size(32, 23);
            this.btnAxeX.TabIndex = 4;
            this.btnAxeX.Text = "...";
            this.btnAxeX.UseVisualStyleBackColor = true;
            this.btnAxeX.Click += new System.EventHandler(this.btnAxeX_Click);
            // 
            // btnTitle
            // 
            this.btnTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTitle.Location = new System.Drawing.Point(267, 133);
            this.btnTitle.Name = "btnTitle";
            this.btnTitle.Size = new System.Drawing.Size(32, 23);
            this.btnTitle.TabIndex = 9;
            this.btnTitle.Text = "...";
            this.btnTitle.UseVisualStyleBackColor = true;
            this.btnTitle.Click += new System.EventHandler(this.btnTitle_Click);
            // 
            // txtAxeY
            // 
            this.txtAxeY.Location = new System.Drawing.Point(87, 56);
            this.txtAxeY.Multiline = true;
            this.txtAxeY.Name = "txtAxeY";
            this.txtAxeY.Size = new System.Drawing.Size(174, 40);
            this.txtAxeY.TabIndex = 5;
            // 
            // txtAxeX
            // 
            this.txtAxeX.Location = new System.Drawing.Point(87, 10);
            this.txtAxeX.Multiline = true;
            this.txtAxeX.Name = "txtAxeX";
            this.txtAxeX.Size = new System.Drawing.Size(174, 40);
            this.txtAxeX.TabIndex = 3;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(87, 130);
            this.txtTitle.Multiline = true;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(174, 40);
            this.txtTitle.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(15, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "txtAxeY";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblXAxe
            // 
            this.lblXAxe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblXAxe.Location = new System.Drawing.Point(15, 10);
            this.lblXAxe.Name = "lblXAxe";
            this.lblXAxe.Size = new System.Drawing.Size(66, 23);
            this.lblXAxe.TabIndex = 1;
            this.lblXAxe.Text = "txtAxeX";
            this.lblXAxe.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTitle
            // 
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Location = new System.Drawing.Point(15, 133);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(66, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "txtName";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabAxes
            // 
            this.tabAxes.BackColor = System.Drawing.SystemColors.Control;
            this.tabAxes.Controls.Add(this.label2);
            this.tabAxes.Controls.Add(this.label1);
            this.tabAxes.Controls.Add(this.groupBox1);
            this.tabAxes.Controls.Add(this.checkMinGrace);
            this.tabAxes.Controls.Add(this.txtMinGrace);
            this.tabAxes.Controls.Add(this.lblMinGrace);
            this.tabAxes.Controls.Add(this.checkMaxGrace);
            this.tabAxes.Controls.Add(this.txtMaxGrace);
            this.tabAxes.Controls.Add(this.lblMaxGrace);
            this.tabAxes.Controls.Add(this.checkMajorStep);
            this.tabAxes.Controls.Add(this.txtMajorStep);
            this.tabAxes.Controls.Add(this.lblMajorStep);
            this.tabAxes.Location = new System.Drawing.Point(4, 22);
            this.tabAxes.Name = "tabAxes";
            this.tabAxes.Padding = new System.Windows.Forms.Padding(3);
            this.tabAxes.Size = new System.Drawing.Size(351, 185);
            this.tabAxes.TabIndex = 1;
            this.tabAxes.Text = "txtAxes";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioGridHeavy);
            this.groupBox1.Controls.Add(this.radioGridRare);
            this.groupBox1.Controls.Add(this.radioGridNone);
            this.groupBox1.Location = new System.Drawing.Point(10, 122);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(335, 57);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "txtGrid";
            // 
            // radioGridHeavy
            // 
            this.radioGridHeavy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGridHeavy.AutoSize = true;
            this.radioGridHeavy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioGridHeavy.Location = new System.Drawing.Point(237, 28);
            this.radioGridHeavy.Name = "radioGridHeavy";
            this.radioGridHeavy.Size = new System.Drawing.Size(92, 18);
            this.radioGridHeavy.TabIndex = 19;
            this.radioGridHeavy.TabStop = true;
            this.radioGridHeavy.Text = "txtGridHeavy";
            this.radioGridHeavy.UseVisualStyleBackColor = true;
            // 
            // radioGridRare
            // 
            this.radioGridRare.AutoSize = true;
            this.radioGridRare.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioGridRare.Location = new System.Drawing.Point(119, 28);
            this.radioGridRare.Name = "radioGridRare";
            this.radioGridRare.Size = new System.Drawing.Size(84, 18);
            this.radioGridRare.TabIndex = 18;
            this.radioGridRare.TabStop = true;
            this.radioGridRare.Text = "txtGridRare";
            this.radioGridRare.UseVisualStyleBackColor = true;
            // 
            // radioGridNone
            // 
            this.radioGridNone.AutoSize = true;
            this.radioGridNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioGridNone.Location = new System.Drawing.Point(6, 28);
            this.radioGridNone.Name = "radioGridNone";
            this.radioGridNone.Size = new System.Drawing.Size(87, 18);
            this.radioGridNone.TabIndex = 17;
            this.radioGridNone.TabStop = true;
            this.radioGridNone.Text = "txtGridNone";
            this.radioGridNone.UseVisualStyleBackColor = true;
            // 
            // checkMinGrace
            // 
            this.checkMinGrace.AutoSize = true;
            this.checkMinGrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkMinGrace.Location = new System.Drawing.Point(180, 86);
            this.checkMinGrace.Name = "checkMinGrace";
            this.checkMinGrace.Size = new System.Drawing.Size(90, 18);
            this.checkMinGrace.TabIndex = 16;
            this.checkMinGrace.Text = "txtAutomatic";
            this.checkMinGrace.UseVisualStyleBackColor = true;
            this.checkMinGrace.CheckedChanged += new System.EventHandler(this.checkAutoTitle_CheckedChanged);
            // 
            // txtMinGrace
            // 
            this.txtMinGrace.Location = new System.Drawing.Point(88, 83);
            this.txtMinGrace.Name = "txtMinGrace";
            this.txtMinGrace.Size = new System.Drawing.Size(58, 20);
            this.txtMinGrace.TabIndex = 15;
            // 
            // lblMinGrace
            // 
            this.lblMinGrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinGrace.Location = new System.Drawing.Point(16, 86);
            this.lblMinGrace.Name = "lblMinGrace";
            this.lblMinGrace.Size = new System.Drawing.Size(66, 23);
            this.lblMinGrace.TabIndex = 11;
            this.lblMinGrace.Text = "txtMinGrace";
            this.lblMinGrace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkMaxGrace
            // 
            this.checkMaxGrace.AutoSize = true;
            this.checkMaxGrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkMaxGrace.Location = new System.Drawing.Point(180, 59);
            this.checkMaxGrace.Name = "checkMaxGrace";
            this.checkMaxGrace.Size = new System.Drawing.Size(90, 18);
            this.checkMaxGrace.TabIndex = 14;
            this.checkMaxGrace.Text = "txtAutomatic";
            this.checkMaxGrace.UseVisualStyleBackColor = true;
            this.checkMaxGrace.CheckedChanged += new System.EventHandler(this.checkAutoTitle_CheckedChanged);
            // 
            // txtMaxGrace
            // 
            this.txtMaxGrace.Location = new System.Drawing.Point(88, 57);
            this.txtMaxGrace.Name = "txtMaxGrace";
            this.txtMaxGrace.Size = new System.Drawing.Size(58, 20);
            this.txtMaxGrace.TabIndex = 13;
            // 
            // lblMaxGrace
            // 
            this.lblMaxGrace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxGrace.Location = new System.Drawing.Point(16, 60);
            this.lblMaxGrace.Name = "lblMaxGrace";
            this.lblMaxGrace.Size = new System.Drawing.Size(66, 23);
            this.lblMaxGrace.TabIndex = 8;
            this.lblMaxGrace.Text = "txtMaxGrace";
            this.lblMaxGrace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkMajorStep
            // 
            this.checkMajorStep.AutoSize = true;
            this.checkMajorStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkMajorStep.Location = new System.Drawing.Point(152, 17);
            this.checkMajorStep.Name = "checkMajorStep";
            this.checkMajorStep.Size = new System.Drawing.Size(90, 18);
            this.checkMajorStep.TabIndex = 12;
            this.checkMajorStep.Text = "txtAutomatic";
            this.checkMajorStep.UseVisualStyleBackColor = true;
            this.checkMajorStep.CheckedChanged += new System.EventHandler(this.checkAutoTitle_CheckedChanged);
            // 
            // txtMajorStep
            // 
            this.txtMajorStep.Location = new System.Drawing.Point(88, 15);
            this.txtMajorStep.Name = "txtMajorStep";
            this.txtMajorStep.Size = new System.Drawing.Size(58, 20);
            this.txtMajorStep.TabIndex = 11;
            // 
            // lblMajorStep
            // 
            this.lblMajorStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMajorStep.Location = new System.Drawing.Point(15, 18);
            this.lblMajorStep.Name = "lblMajorStep";
            this.lblMajorStep.Size = new System.Drawing.Size(66, 23);
            this.lblMajorStep.TabIndex = 5;
            this.lblMajorStep.Text = "txtMajorStep";
            this.lblMajorStep.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabAppearance
            // 
            this.tabAppearance.BackColor = System.Drawing.SystemColors.Control;
            this.tabAppearance.Controls.Add(this.groupBox3);
            this.tabAppearance.Controls.Add(this.groupBox2);
            this.tabAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Padding = new System.Windows.Forms.Padding(3);
            this.tabAppearance.Size = new System.Drawing.Size(351, 185);
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.Text = "txtAppearance";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkGradient);
            this.groupBox3.Controls.Add(this.pnlStartColor);
            this.groupBox3.Controls.Add(this.lblColor1);
            this.groupBox3.Controls.Add(this.pnlEndColor);
            this.groupBox3.Controls.Add(this.lblColor2);
            this.groupBox3.Location = new System.Drawing.Point(9, 79);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(334, 93);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "txtFill";
            // 
            // checkGradient
            // 
            this.checkGradient.AutoSize = true;
            this.checkGradient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkGradient.Location = new System.Drawing.Point(14, 25);
            this.checkGradient.Name = "checkGradient";
            this.checkGradient.Size = new System.Drawing.Size(95, 18);
            this.checkGradient.TabIndex = 22;
            this.checkGradient.Text = "txtGradientFill";
            this.checkGradient.UseVisualStyleBackColor = true;
            this.checkGradient.CheckedChanged += new System.EventHandler(this.checkAutoTitle_CheckedChanged);
            // 
            // pnlStartColor
            // 
            this.pnlStartColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStartColor.Location = new System.Drawing.Point(83, 51);
            this.pnlStartColor.Name = "pnlStartColor";
            this.pnlStartColor.Size = new System.Drawing.Size(87, 23);
            this.pnlStartColor.TabIndex = 9;
            this.pnlStartColor.Click += new System.EventHandler(this.pnlLineColor_Click);
            // 
            // lblColor1
            // 
            this.lblColor1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColor1.Location = new System.Drawing.Point(11, 51);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(66, 23);
            this.lblColor1.TabIndex = 10;
            this.lblColor1.Text = "txtColor";
            this.lblColor1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlEndColor
            // 
            this.pnlEndColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEndColor.Location = new System.Drawing.Point(241, 51);
            this.pnlEndColor.Name = "pnlEndColor";
            this.pnlEndColor.Size = new System.Drawing.Size(87, 23);
            this.pnlEndColor.TabIndex = 11;
            this.pnlEndColor.Click += new System.EventHandler(this.pnlLineColor_Click);
            // 
            // lblColor2
            // 
            this.lblColor2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColor2.Location = new System.Drawing.Point(169, 51);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(66, 23);
            this.lblColor2.TabIndex = 12;
            this.lblColor2.Text = "txtColor";
            this.lblColor2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlLineColor);
            this.groupBox2.Controls.Add(this.checkCurve);
            this.groupBox2.Controls.Add(this.lblColor);
            this.groupBox2.Location = new System.Drawing.Point(9, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(334, 67);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "txtCurve";
            // 
            // pnlLineColor
            // 
            this.pnlLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLineColor.Location = new System.Drawing.Point(83, 28);
            this.pnlLineColor.Name = "pnlLineColor";
            this.pnlLineColor.Size = new System.Drawing.Size(87, 23);
            this.pnlLineColor.TabIndex = 7;
            this.pnlLineColor.Click += new System.EventHandler(this.pnlLineColor_Click);
            // 
            // checkCurve
            // 
            this.checkCurve.AutoSize = true;
            this.checkCurve.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkCurve.Location = new System.Drawing.Point(241, 28);
            this.checkCurve.Name = "checkCurve";
            this.checkCurve.Size = new System.Drawing.Size(71, 18);
            this.checkCurve.TabIndex = 21;
            this.checkCurve.Text = "txtCurve";
            this.checkCurve.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColor.Location = new System.Drawing.Point(11, 28);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(66, 23);
            this.lblColor.TabIndex = 8;
            this.lblColor.Text = "txtColor";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(152, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 23);
            this.label1.TabIndex = 17;
            this.label1.Text = "%";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(152, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 23);
            this.label2.TabIndex = 18;
            this.label2.Text = "%";
            // 
            // GraphSettingsDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(359, 252);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GraphSettingsDialog";
            this.Load += new System.EventHandler(this.GraphSettingsDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabTitles.ResumeLayout(false);
            this.tabTitles.PerformLayout();
            this.tabAxes.ResumeLayout(false);
            this.tabAxes.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabAppearance.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTitles;
        private System.Windows.Forms.TabPage tabAxes;
        private System.Windows.Forms.TabPage tabAppearance;
        private System.Windows.Forms.Button btnAxeY;
        private System.Windows.Forms.Button btnAxeX;
        private System.Windows.Forms.Button btnTitle;
        private System.Windows.Forms.TextBox txtAxeY;
        private System.Windows.Forms.TextBox txtAxeX;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblXAxe;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox checkAutoTitle;
        private System.Windows.Forms.CheckBox checkMaxGrace;
        private System.Windows.Forms.TextBox txtMaxGrace;
        private System.Windows.Forms.Label lblMaxGrace;
        private System.Windows.Forms.CheckBox checkMajorStep;
        private System.Windows.Forms.TextBox txtMajorStep;
        private System.Windows.Forms.Label lblMajorStep;
        private System.Windows.Forms.Panel pnlLineColor;
        private System.Windows.Forms.CheckBox checkGradient;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Panel pnlEndColor;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Panel pnlStartColor;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkCurve;
        private System.Windows.Forms.CheckBox checkMinGrace;
        private System.Windows.Forms.TextBox txtMinGrace;
        private System.Windows.Forms.Label lblMinGrace;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioGridHeavy;
        private System.Windows.Forms.RadioButton radioGridRare;
        private System.Windows.Forms.RadioButton radioGridNone;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}

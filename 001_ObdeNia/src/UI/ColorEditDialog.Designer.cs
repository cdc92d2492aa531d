using System.Drawing;
using System.Windows.Forms;
namespace ObdeNia.UI
{
    partial class ColorEditDialog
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
            lblName = new System.Windows.Forms.Label();
            textBoxName = new System.Windows.Forms.TextBox();
            panelPreview = new System.Windows.Forms.Panel();
            btnChange = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(12, 9);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(47, 13);
            lblName.TabIndex = 0;
            lblName.Text = "lblName";
            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(12, 25);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(179, 20);
            textBoxName.TabIndex = 1;
            // 
            // panelPreview
            // 
            panelPreview.BorderStyle = BorderStyle.FixedSingle;
            panelPreview.Cursor = Cursors.Hand;
            panelPreview.Location = new System.Drawing.Point(197, 9);
            panelPreview.Name = "panelPreview";
            panelPreview.Size = new System.Drawing.Size(75, 60);
            panelPreview.TabIndex = 2;
            panelPreview.Click += btnChange_Click;
            // 
            // btnChange
            // 
            btnChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnChange.Location = new System.Drawing.Point(197, 75);
            btnChange.Name = "btnChange";
            btnChange.Size = new System.Drawing.Size(75, 23);
            btnChange.TabIndex = 3;
            btnChange.Text = "btnChange";
            btnChange.UseVisualStyleBackColor = true;
            btnChange.Click += btnChange_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnOK.Location = new System.Drawing.Point(116, 112);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(197, 112);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ColorEditDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(284, 147);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnChange);
            Controls.Add(panelPreview);
            Controls.Add(textBoxName);
            Controls.Add(lblName);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColorEditDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ColorEditDialog";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lblName;
        private TextBox textBoxName;
        private Panel panelPreview;
        private Button btnChange;
        private Button btnOK;
        private Button btnCancel;
    }
}

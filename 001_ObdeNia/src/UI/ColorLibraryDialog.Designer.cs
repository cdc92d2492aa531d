using System.Drawing;
using System.Windows.Forms;
namespace ObdeNia.UI
{
    partial class ColorLibraryDialog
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
            listBoxColors = new System.Windows.Forms.ListBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            panelPreview = new System.Windows.Forms.Panel();
            btnAdd = new System.Windows.Forms.Button();
            btnRemove = new System.Windows.Forms.Button();
            btnLoad = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // listBoxColors
            // 
            listBoxColors.FormattingEnabled = true;
            listBoxColors.Location = new System.Drawing.Point(12, 12);
            listBoxColors.Name = "listBoxColors";
            listBoxColors.Size = new System.Drawing.Size(208, 290);
            listBoxColors.TabIndex = 0;
            listBoxColors.SelectedIndexChanged += listBoxColors_SelectedIndexChanged;
            listBoxColors.DoubleClick += listBoxColors_DoubleClick;
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnOK.Location = new System.Drawing.Point(145, 308);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(226, 308);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // panelPreview
            // 
            panelPreview.BorderStyle = BorderStyle.FixedSingle;
            panelPreview.Location = new System.Drawing.Point(226, 12);
            panelPreview.Name = "panelPreview";
            panelPreview.Size = new System.Drawing.Size(75, 99);
            panelPreview.TabIndex = 3;
            panelPreview.Click += panelPreview_Click;
            // 
            // btnAdd
            // 
            btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAdd.Location = new System.Drawing.Point(226, 117);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 4;
            btnAdd.Text = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnRemove
            // 
            btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnRemove.Location = new System.Drawing.Point(226, 146);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 5;
            btnRemove.Text = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            // 
            // btnLoad
            // 
            btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnLoad.Location = new System.Drawing.Point(226, 197);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new System.Drawing.Size(75, 23);
            btnLoad.TabIndex = 6;
            btnLoad.Text = "txtOpen";
            btnLoad.UseVisualStyleBackColor = true;
            btnLoad.Click += btnLoad_Click;
            // 
            // btnSave
            // 
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(226, 226);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 7;
            btnSave.Text = "txtSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // ColorLibraryDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(309, 339);
            Controls.Add(btnSave);
            Controls.Add(btnLoad);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(panelPreview);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(listBoxColors);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColorLibraryDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ColorLibraryDialog";
            ResumeLayout(false);
        }

        #endregion

        private ListBox listBoxColors;
        private Button btnOK;
        private Button btnCancel;
        private Panel panelPreview;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnLoad;
        private Button btnSave;
    }
}

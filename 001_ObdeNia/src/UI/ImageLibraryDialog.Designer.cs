using System.Drawing;
using System.Windows.Forms;
namespace ObdeNia.UI
{
    partial class ImageLibraryDialog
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
            listBoxImages = new System.Windows.Forms.ListBox();
            pictureBoxPreview = new System.Windows.Forms.PictureBox();
            lblImageInfo = new System.Windows.Forms.Label();
            btnAdd = new System.Windows.Forms.Button();
            btnRemove = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxPreview)).BeginInit();
            SuspendLayout();
            // 
            // listBoxImages
            // 
            listBoxImages.FormattingEnabled = true;
            listBoxImages.Location = new System.Drawing.Point(12, 12);
            listBoxImages.Name = "listBoxImages";
            listBoxImages.Size = new System.Drawing.Size(208, 290);
            listBoxImages.Sorted = true;
            listBoxImages.TabIndex = 0;
            listBoxImages.SelectedIndexChanged += listBoxImages_SelectedIndexChanged;
            listBoxImages.DoubleClick += listBoxImages_DoubleClick;
            // 
            // pictureBoxPreview
            // 
            pictureBoxPreview.BorderStyle = BorderStyle.FixedSingle;
            pictureBoxPreview.Location = new System.Drawing.Point(226, 12);
            pictureBoxPreview.Name = "pictureBoxPreview";
            pictureBoxPreview.Size = new System.Drawing.Size(156, 156);
            pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxPreview.TabIndex = 1;
            pictureBoxPreview.TabStop = false;
            // 
            // lblImageInfo
            // 
            lblImageInfo.Location = new System.Drawing.Point(226, 171);
            lblImageInfo.Name = "lblImageInfo";
            lblImageInfo.Size = new System.Drawing.Size(156, 13);
            lblImageInfo.TabIndex = 2;
            lblImageInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnAdd
            // 
            btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnAdd.Location = new System.Drawing.Point(226, 197);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 3;
            btnAdd.Text = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnRemove
            // 
            btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnRemove.Location = new System.Drawing.Point(226, 226);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 4;
            btnRemove.Text = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnOK.Location = new System.Drawing.Point(226, 308);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 5;
            btnOK.Text = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(307, 308);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ImageLibraryDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(394, 339);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(lblImageInfo);
            Controls.Add(pictureBoxPreview);
            Controls.Add(listBoxImages);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImageLibraryDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ImageLibraryDialog";
            ((System.ComponentModel.ISupportInitialize)(pictureBoxPreview)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private ListBox listBoxImages;
        private PictureBox pictureBoxPreview;
        private Label lblImageInfo;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;
    }
}

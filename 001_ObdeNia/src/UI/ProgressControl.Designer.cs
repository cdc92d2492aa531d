namespace ObdeNia.UI
{
    partial class ProgressControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressAnimation = new ProgressAnimation();
            labelText = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // progressAnimation
            // 
            progressAnimation.Location = new System.Drawing.Point(8, 8);
            progressAnimation.Name = "progressAnimation";
            progressAnimation.Size = new System.Drawing.Size(32, 32);
            progressAnimation.TabIndex = 0;
            // 
            // labelText
            // 
            labelText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelText.Location = new System.Drawing.Point(48, 8);
            labelText.Name = "labelText";
            labelText.Size = new System.Drawing.Size(194, 32);
            labelText.TabIndex = 1;
            labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProgressControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(labelText);
            Controls.Add(progressAnimation);
            Name = "ProgressControl";
            Size = new System.Drawing.Size(250, 48);
            ResumeLayout(false);
        }

        #endregion

        private ProgressAnimation progressAnimation;
        private System.Windows.Forms.Label labelText;
    }
}

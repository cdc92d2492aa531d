namespace GalroNix
{
    partial class ObjectInspectorWindow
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
            this.treeViewObjects = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewObjects.HideSelection = false;
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.TabIndex = 0;
            this.treeViewObjects.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewObjects_NodeMouseClick);
            this.treeViewObjects.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewObjects_NodeMouseDoubleClick);
            this.treeViewObjects.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterExpandCollapse);
            this.treeViewObjects.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterExpandCollapse);
            // 
            // ObjectInspectorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 200);
            this.Controls.Add(this.treeViewObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ObjectInspectorWindow";
            this.ShowInTaskbar = false;
            this.Text = "ObjectInspector";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ObjectInspectorWindow_Closing);
            this.VisibleChanged += new System.EventHandler(this.ObjectInspectorWindow_VisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeViewObjects;
    }
}

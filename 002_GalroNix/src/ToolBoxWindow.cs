/*
 * A tool window offers two trees of placeable items and a strip of edit buttons. The component
 * tree is built from the components config file and the grab tree from the grabs config file.
 * Picking a leaf node or clicking a button records the choice in the public Operation field, and a
 * leaf also sets SelectedFile. The choice is then raised through OnToolBoxOperation. Closing the
 * window only hides it, and its visibility is copied into WorkspaceSettings.
 */
#region [ Using ]
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ObdeNia;
using ObdeNia.Solution;
#endregion Using

namespace GalroNix
{
	public class ToolBoxWindow : Form
	{
		public enum Operations
		{
			Select,
			Delete,
			Rotate,
			Mirror,
			PutComponent,
			PutGrab,
			ExternalComponent
		}
		public delegate void ToolBoxOperation(Operations operation);
		/// <summary>
		/// Raised from FireOperationEvent after Operation has been updated, so the argument always
		/// equals the field.
		/// </summary>
		public event ToolBoxOperation OnToolBoxOperation;
		public Operations Operation = Operations.Select;
		/// <summary>
		/// Holds the file entry text exactly as written in the config. It keeps its previous value
		/// when a selection falls back to Select.
		/// </summary>
		public string SelectedFile = "";
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeViewComponents;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ImageList imageListTreeView;
		public System.Windows.Forms.ToolStripButton btnPointer;
		public System.Windows.Forms.ToolStripButton btnRotate;
		public System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.TextBox labelInfo;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabComponents;
		private System.Windows.Forms.TabPage tabGrabs;
		private System.Windows.Forms.ToolStripButton btnMirror;
		private System.Windows.Forms.TreeView treeViewGrabs;
		private System.Windows.Forms.ToolStripButton btnExternal;
		private System.ComponentModel.IContainer components = null;

		public ToolBoxWindow()
		{
            // The fonts are set after InitializeComponent so they replace the designer values, and
            // both trees are filled before the texts are localized.
            InitializeComponent();
            this.treeViewComponents.Font = SystemFonts.MessageBoxFont;
            this.labelInfo.Font = SystemFonts.MessageBoxFont;
            LoadComponentsToTree();
            LoadGrabsToTree();
            LocalizeMe();
		}

		public void ReloadComponents()
		{
			// Only the component reload empties ComponentCache; ReloadGrabs rebuilds its tree
			// without such a step.
			ObdeNia.Solution.ComponentCache.Clear();
			LoadComponentsToTree();
		}

		public void ReloadGrabs()
		{
			LoadGrabsToTree();
		}

		private void LocalizeMe()
		{
			Loc.LocalizeForm(this);
			Loc.LocalizeToolStrip(this.toolStrip1.Items);
			// TabControl
			this.tabComponents.Text = Loc.W(tabComponents.Text);
			this.tabGrabs.Text = Loc.W(tabGrabs.Text);
			this.tabControl1.Font = SystemFonts.MenuFont;
		}

		#region [ Eventhandler ]

		private void ToolBoxWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Nur verstecken
			e.Cancel = true;
			this.Hide();
		}
		#endregion

		/// <summary>
		/// The tree is cleared and then rebuilt: one category node per "category" element, with one
		/// child per "file" element. A file that fails to load yields null and is skipped. A
		/// failure of the config file itself shows one message and keeps the categories already
		/// added. Sorting runs in both cases.
		/// </summary>
		private void LoadComponentsToTree()
		{
			treeViewComponents.Nodes.Clear();
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the XML are not fetched.
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(Glob.ComponentsConfFile);

				// Kategorien auslesen
				XmlNodeList categories = xmlDocument.GetElementsByTagName("category");
				foreach (XmlNode category in categories)
				{
					string title = ToolFunc.GetNodeAttribute(category, "title", "-");
					string minfo = ToolFunc.GetNodeAttribute(category, "info");
					TreeNodeComponent nodeCat = new TreeNodeComponent(title, minfo, "", -1, true);

					XmlNodeList files = category.SelectNodes("file");
					foreach (XmlNode nodeFile in files)
					{
						TreeNodeComponent treeNode = ComponentFromXml(nodeFile);
						if (treeNode != null)
							nodeCat.Nodes.Add(treeNode);
					}
					// Categories left without any loadable file are not shown.
					if (nodeCat.Nodes.Count > 0)
						treeViewComponents.Nodes.Add(nodeCat);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, "LoadElementsToTree! " + Loc.W("errMsgErrorLoadinComponents") + " " + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			treeViewComponents.Sort();
		}

		/// <summary>
		/// Unlike the component loader, each grab is loaded inside the outer try. One grab that
		/// throws stops all remaining files and categories, leaving a partial tree.
		/// </summary>
		public void LoadGrabsToTree()
		{
			treeViewGrabs.Nodes.Clear();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(Glob.GrabsConfFile);

				// Kategorien auslesen
				XmlNodeList categories = xmlDocument.GetElementsByTagName("category");
				foreach (XmlNode category in categories)
				{
					string title = ToolFunc.GetNodeAttribute(category, "title", "-");
					string minfo = ToolFunc.GetNodeAttribute(category, "info");
					string expand = ToolFunc.GetNodeAttribute(category, "expand", "");
					TreeNodeComponent nodeCat = new TreeNodeComponent(title, minfo, "", -1, true);
					// The attribute compare ignores case, so "Expand" or "EXPAND" also opens the
					// category.
					if (expand.ToLower() == "expand")
						nodeCat.Expand();

					XmlNodeList files = category.SelectNodes("file");
					foreach (XmlNode nodeFile in files)
					{
						ComponentsGrab grab = new ComponentsGrab();
						string file = nodeFile.InnerText;
						grab.LoadFromFile(ComponentsGrab.GrabsPathFileName(file), true);
						TreeNodeComponent treeNode = new TreeNodeComponent(grab.Name, grab.Info, file, 0, false);
						if (treeNode != null)
							nodeCat.Nodes.Add(treeNode);
					}
					if (nodeCat.Nodes.Count > 0)
						treeViewGrabs.Nodes.Add(nodeCat);
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, "LoadElementsToTree! " + Loc.W("errMsgErrorLoadinComponents") + " " + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			treeViewGrabs.Sort();
		}

		/// <summary>
		/// Loads the component file at ComponentsPath joined directly onto the entry text. It then
		/// picks an icon index from the Class property. On any error it shows a message naming the
		/// entry and returns null.
		/// </summary>
		private TreeNodeComponent ComponentFromXml(XmlNode node)
		{
			TreeNodeComponent treeNode = null;
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(Glob.ComponentsPath + node.InnerText);
				string name = ToolFunc.GetPropertyValue(xmlDocument, "ID", Loc.W("txtNoname"));
				string stype = ToolFunc.GetPropertyValue(xmlDocument, "Class", "");
				ComponentClass type = ToolFunc.StringToComponentClass(stype);
				string minfo = ToolFunc.GetPropertyValue(xmlDocument, "Info", Loc.W("txtNotAvailable"));
				string category = ToolFunc.GetPropertyValue(xmlDocument, "Category", "#!#!#");

				// Indexes match the imageListTreeView keys. For example, Class "Widget" gives 3
				// (widget.png), and an unknown class keeps 1 (device.png).
				int img = 1;
				if (type == ComponentClass.Driver)
					img = 2;
				else if (type == ComponentClass.Widget)
					img = 3;
				else if (type == ComponentClass.Room)
					img = 4;

				treeNode = new TreeNodeComponent(name, minfo, node.InnerText, img, false);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(this, "LoadElementsToTree! " + Loc.W("errMsgErrorLoadingComponents") + " " + node.InnerText + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return treeNode;
		}

		/// <summary>
		/// Called from both AfterSelect and Click, so one mouse pick can raise the operation event
		/// twice. A category node or no selection falls back to Select. The info text is shown for
		/// categories too.
		/// </summary>
		private void SetSelectedCompoent()
		{
			TreeNodeComponent node = (TreeNodeComponent)this.treeViewComponents.SelectedNode;
			if (node != null && node.IsRoot == false)
			{
				SelectedFile = node.FileName;
				FireOperationEvent(Operations.PutComponent);
			}
			else
			{
				FireOperationEvent(Operations.Select);
			}

			if (node != null)
				labelInfo.Text = node.Info;

			// Done!
			this.btnPointer.Checked = false;
		}

		/// <summary>
		/// As on the component tab, a category node or no selection falls back to Select.
		/// </summary>
		private void SetSelectedGrab()
		{
			TreeNodeComponent node = (TreeNodeComponent)this.treeViewGrabs.SelectedNode;
			if (node != null && node.IsRoot == false)
			{
				SelectedFile = node.FileName;
				FireOperationEvent(Operations.PutGrab);
			}
			else
			{
				FireOperationEvent(Operations.Select);
			}

			if (node != null)
				labelInfo.Text = node.Info;

			// Done!
			this.btnPointer.Checked = false;
		}

		#region [ Eventhandler ]

		/// <summary>
		/// AfterSelect also fires for keyboard navigation, so arrow keys change the pending
		/// operation as well.
		/// </summary>
		private void TreeViewComponentsAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SetSelectedCompoent();
		}

		private void TreeViewComponentsClick(object sender, System.EventArgs e)
		{
			SetSelectedCompoent();
		}

		private void treeViewGrabs_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SetSelectedGrab();
		}

		private void treeViewGrabs_Click(object sender, System.EventArgs e)
		{
			SetSelectedGrab();
		}
		#endregion

		private void ToolBoxWindowVisibleChanged(object sender, System.EventArgs e)
		{
			// Runs on Show, Hide and the cancelled close, so the saved setting follows every
			// visibility change.
			WorkspaceSettings.ToolBoxVisible = this.Visible;
		}

		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Items that match no button are ignored and leave Operation unchanged.
			if (e.ClickedItem == btnPointer)
				FireOperationEvent(Operations.Select);
			else if (e.ClickedItem == btnDelete)
				FireOperationEvent(Operations.Delete);
			else if (e.ClickedItem == btnRotate)
				FireOperationEvent(Operations.Rotate);
			else if (e.ClickedItem == btnMirror)
				FireOperationEvent(Operations.Mirror);
			else if (e.ClickedItem == btnExternal)
				FireOperationEvent(Operations.ExternalComponent);
		}

		private void FireOperationEvent(Operations operation)
		{
			// The field is set before the handlers run, so a subscriber reading Operation sees the
			// new value. With no subscribers, only the field changes.
			Operation = operation;
			if (OnToolBoxOperation != null)
				OnToolBoxOperation(Operation);
		}

		private void ToolBoxWindowActivated(object sender, System.EventArgs e)
		{
		}

		private void ToolBoxWindowDeactivate(object sender, System.EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The container owns imageListTreeView, so disposing it frees the tree icons.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabComponents = new System.Windows.Forms.TabPage();
            this.treeViewComponents = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.tabGrabs = new System.Windows.Forms.TabPage();
            this.treeViewGrabs = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPointer = new System.Windows.Forms.ToolStripButton();
            this.btnRotate = new System.Windows.Forms.ToolStripButton();
            this.btnMirror = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnExternal = new System.Windows.Forms.ToolStripButton();
            this.labelInfo = new System.Windows.Forms.TextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabComponents.SuspendLayout();
            this.tabGrabs.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(1, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.labelInfo);
            this.splitContainer1.Size = new System.Drawing.Size(230, 524);
            this.splitContainer1.SplitterDistance = 353;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabComponents);
            this.tabControl1.Controls.Add(this.tabGrabs);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(228, 326);
            this.tabControl1.TabIndex = 2;
            // 
            // tabComponents
            // 
            this.tabComponents.Controls.Add(this.treeViewComponents);
            this.tabComponents.Location = new System.Drawing.Point(4, 4);
            this.tabComponents.Name = "tabComponents";
            this.tabComponents.Padding = new System.Windows.Forms.Padding(3);
            this.tabComponents.Size = new System.Drawing.Size(220, 300);
            this.tabComponents.TabIndex = 0;
            this.tabComponents.Text = "tabComponents";
            this.tabComponents.UseVisualStyleBackColor = true;
            // 
            // treeViewComponents
            // 
            this.treeViewComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewComponents.FullRowSelect = true;
            this.treeViewComponents.HideSelection = false;
            this.treeViewComponents.ImageIndex = 0;
            this.treeViewComponents.ImageList = this.imageListTreeView;
            this.treeViewComponents.Location = new System.Drawing.Point(3, 3);
            this.treeViewComponents.Name = "treeViewComponents";
            this.treeViewComponents.SelectedImageIndex = 0;
            this.treeViewComponents.Size = new System.Drawing.Size(214, 294);
            this.treeViewComponents.TabIndex = 1;
            this.treeViewComponents.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewComponentsAfterSelect);
            this.treeViewComponents.Click += new System.EventHandler(this.TreeViewComponentsClick);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.Images.AddRange(IconResources.ImageList(5));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "category.png");
            this.imageListTreeView.Images.SetKeyName(1, "device.png");
            this.imageListTreeView.Images.SetKeyName(2, "driver.png");
            this.imageListTreeView.Images.SetKeyName(3, "widget.png");
            this.imageListTreeView.Images.SetKeyName(4, "room.png");
            // 
            // tabGrabs
            // 
            this.tabGrabs.Controls.Add(this.treeViewGrabs);
            this.tabGrabs.Location = new System.Drawing.Point(4, 4);
            this.tabGrabs.Name = "tabGrabs";
            this.tabGrabs.Padding = new System.Windows.Forms.Padding(3);
            this.tabGrabs.Size = new System.Drawing.Size(220, 300);
            this.tabGrabs.TabIndex = 1;
            this.tabGrabs.Text = "tabGrabs";
            this.tabGrabs.UseVisualStyleBackColor = true;
            // 
            // treeViewGrabs
            // 
            this.treeViewGrabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewGrabs.ImageIndex = 0;
            this.treeViewGrabs.ImageList = this.imageListTreeView;
            this.treeViewGrabs.Location = new System.Drawing.Point(3, 3);
            this.treeViewGrabs.Name = "treeViewGrabs";
            this.treeViewGrabs.SelectedImageIndex = 0;
            this.treeViewGrabs.Size = new System.Drawing.Size(214, 294);
            this.treeViewGrabs.TabIndex = 0;
            this.treeViewGrabs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewGrabs_AfterSelect);
            this.treeViewGrabs.Click += new System.EventHandler(this.treeViewGrabs_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPointer,
            this.btnRotate,
            this.btnMirror,
            this.btnDelete,
            this.btnExternal});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(228, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // btnPointer
            // 
            this.btnPointer.CheckOnClick = true;
            this.btnPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPointer.Image = IconResources.cursor;
            this.btnPointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPointer.Name = "btnPointer";
            this.btnPointer.Size = new System.Drawing.Size(23, 22);
            this.btnPointer.ToolTipText = "btnPointer";
            // 
            // btnRotate
            // 
            this.btnRotate.CheckOnClick = true;
            this.btnRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRotate.Image = IconResources.rotate;
            this.btnRotate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(23, 22);
            this.btnRotate.ToolTipText = "mnRotate";
            // 
            // btnMirror
            // 
            this.btnMirror.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMirror.Image = IconResources.mirror;
            this.btnMirror.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMirror.Name = "btnMirror";
            this.btnMirror.Size = new System.Drawing.Size(23, 22);
            this.btnMirror.Text = "mnMirror";
            // 
            // btnDelete
            // 
            this.btnDelete.CheckOnClick = true;
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = IconResources.delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.ToolTipText = "mnDelete";
            // 
            // btnExternal
            // 
            this.btnExternal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExternal.Image = IconResources.externalComponent;
            this.btnExternal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExternal.Name = "btnExternal";
            this.btnExternal.Size = new System.Drawing.Size(23, 22);
            this.btnExternal.ToolTipText = "mnAddExternalComponent";
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Multiline = true;
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.ReadOnly = true;
            this.labelInfo.Size = new System.Drawing.Size(228, 161);
            this.labelInfo.TabIndex = 0;
            // 
            // ToolBoxWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 526);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ToolBoxWindow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.Text = "ToolBox";
            this.Activated += new System.EventHandler(this.ToolBoxWindowActivated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ToolBoxWindowClosing);
            this.Deactivate += new System.EventHandler(this.ToolBoxWindowDeactivate);
            this.VisibleChanged += new System.EventHandler(this.ToolBoxWindowVisibleChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabComponents.ResumeLayout(false);
            this.tabGrabs.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// Category nodes are created with root true, an empty file name and image index -1. Leaf nodes
	/// carry the config entry text as FileName and a non-negative icon index.
	/// </summary>
	public class TreeNodeComponent : TreeNode
	{
		public string FileName;
        public string Info;
		public bool IsRoot = false;

		public TreeNodeComponent(string name, string minfo, string filename, int imgindex, bool root)
			: base(name)
		{
			FileName = filename;
			IsRoot = root;
			Info = minfo;
			// The same index is used for the selected state, so the icon does not change on
			// selection.
			this.ImageIndex = imgindex;
			this.SelectedImageIndex = imgindex;
		}
	}

	public class TreeNodeVariable : TreeNode
	{
		public enum NodeType
		{
			Level,
			Component,
			Variable
		}

		public NodeType Type;
		public BravoRix BravoRix;

		/// <summary>
		/// The node kind is fixed at construction, and one icon index serves both the selected and
		/// the unselected state.
		/// </summary>
		public TreeNodeVariable(string name, int imgindex, NodeType nodeType)
			: base(name)
		{
			this.Type = nodeType;
            this.ImageIndex = imgindex;
            this.SelectedImageIndex = imgindex;
		}
	}
}

/*
 * Loads a tree of spaces from text and shows it in a TreeView where each node's Tag is the space
 * it displays. Every edit goes straight into those in-memory objects, so Result always serializes
 * the current state. The page combo boxes are built at run time, one per technology element, and
 * each combo's Tag holds its index into a space's WebPages. Selecting a node copies its values
 * into the editors under the _loading flag. Adding or removing a space rebuilds the whole tree
 * through FillTree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ObdeNia;
using ObdeNia.Compiler;

namespace GalroNix
{
	/// <summary>
	/// Edits the spaces of a web tree: each space has a name, a room, a level flag and one page
	/// per technology of Glob.TechnologiesFile, and may hold sub-spaces. Result is the edited tree
	/// as text.
	/// </summary>
	public partial class WebConfigurationDialog : Form
	{
		/// <summary>
		/// Top-level spaces; the TreeView node Tags refer to these same objects and their
		/// SubSpaces.
		/// </summary>
		private List<WebTree.Node> _spaces;
		private List<ComboBox> _pageCombos = new List<ComboBox>();
		/// <summary>
		/// True while AfterSelect fills the editors, so the change handlers do not write loaded
		/// values back as edits.
		/// </summary>
		private bool _loading;

		public WebConfigurationDialog(string treeText, List<string> rooms, List<string> pages)
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			_spaces = WebTree.Deserialize(treeText);
			// The empty first item stands for no room.
			comboRoom.Items.Add("");
			comboRoom.Items.AddRange(rooms.ToArray());
			comboLevel.Items.AddRange(Enum.GetNames(typeof(WebTree.IsLevel)));
			foreach (XElement technology in XDocument.Load(Glob.TechnologiesFile).Root.Elements("technology"))
			{
				ComboBox combo = new ComboBox();
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Dock = DockStyle.Fill;
				combo.Items.Add("");
				combo.Items.AddRange(pages.ToArray());
				// Tag is the count before adding, so the combos get 0, 1, 2… matching the WebPages
				// index of their technology.
				combo.Tag = _pageCombos.Count;
				combo.SelectedIndexChanged += comboPage_SelectedIndexChanged;
				Label label = new Label();
				label.AutoSize = true;
				// Label text comes from the first attribute whose local name starts with "text_";
				// First throws if a technology has none.
				label.Text = technology.Attributes().First(a => a.Name.LocalName.StartsWith("text_")).Value;
				tablePages.Controls.Add(label);
				tablePages.Controls.Add(combo);
				_pageCombos.Add(combo);
			}
			// Nothing is selected at start, so the space panel starts disabled.
			FillTree(null);
		}

		public string Result
		{
			get { return WebTree.Serialize(_spaces); }
		}

		private WebTree.Node SelectedSpace
		{
			get { return treeViewSpaces.SelectedNode == null ? null : (WebTree.Node)treeViewSpaces.SelectedNode.Tag; }
		}

		private void FillTree(WebTree.Node select)
		{
			treeViewSpaces.Nodes.Clear();
			AddNodes(treeViewSpaces.Nodes, _spaces, select);
			treeViewSpaces.ExpandAll();
			panelSpace.Enabled = SelectedSpace != null;
		}

		private void AddNodes(TreeNodeCollection nodes, List<WebTree.Node> spaces, WebTree.Node select)
		{
			foreach (WebTree.Node space in spaces)
			{
				TreeNode node = nodes.Add(space.Name);
				node.Tag = space;
				AddNodes(node.Nodes, space.SubSpaces, select);
				// Matched by reference, and only after the node's children are added, so a newly
				// added sub-space can be selected too.
				if (space == select) treeViewSpaces.SelectedNode = node;
			}
		}

		private void treeViewSpaces_AfterSelect(object sender, TreeViewEventArgs e)
		{
			WebTree.Node space = SelectedSpace;
			panelSpace.Enabled = space != null;
			// A tree saved with fewer technologies gets an empty page for each missing one.
			while (space.WebPages.Count < _pageCombos.Count) space.WebPages.Add("");
			_loading = true;
			editName.Text = space.Name;
			comboRoom.SelectedItem = space.Room;
			// Uses the enum value as a list index, so the values must follow the order of
			// Enum.GetNames.
			comboLevel.SelectedIndex = (int)space.IsLevel;
			for (int i = 0; i < _pageCombos.Count; i++)
				_pageCombos[i].SelectedItem = space.WebPages[i];
			_loading = false;
		}

		private void editName_TextChanged(object sender, EventArgs e)
		{
			if (_loading) return;
			SelectedSpace.Name = editName.Text;
			// Updates the node caption in place rather than rebuilding the tree.
			treeViewSpaces.SelectedNode.Text = editName.Text;
		}

		private void comboRoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_loading) SelectedSpace.Room = (string)comboRoom.SelectedItem;
		}

		private void comboLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_loading) SelectedSpace.IsLevel = (WebTree.IsLevel)comboLevel.SelectedIndex;
		}

		private void comboPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			// The combo's Tag picks which technology's page to set.
			if (!_loading) SelectedSpace.WebPages[(int)combo.Tag] = (string)combo.SelectedItem;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddSpace(_spaces);
		}

		private void btnAddSub_Click(object sender, EventArgs e)
		{
			if (SelectedSpace != null) AddSpace(SelectedSpace.SubSpaces);
		}

		private void AddSpace(List<WebTree.Node> spaces)
		{
			WebTree.Node space = new WebTree.Node();
			space.Name = Loc.W("txtNoname");
			spaces.Add(space);
			FillTree(space);
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			TreeNode node = treeViewSpaces.SelectedNode;
			if (node == null) return;
			(node.Parent == null ? _spaces : ((WebTree.Node)node.Parent.Tag).SubSpaces).Remove((WebTree.Node)node.Tag);
			FillTree(null);
		}
	}
}

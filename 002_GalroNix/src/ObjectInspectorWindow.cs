using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace GalroNix
{
	/// <summary>
	/// Tool window with the levels of the open project and their components. A click selects the
	/// level or component, a double-click edits it.
	/// </summary>
	public partial class ObjectInspectorWindow : Form
	{
		public delegate void SelectComponentEvent(string name);
		public delegate void EditComponentEvent(string name);
		public delegate void SelectLevelEvent(string name);
		public delegate void EditLevelEvent(string name);
		public event SelectComponentEvent OnSelectComponent;
		public event EditComponentEvent OnEditComponent;
		public event SelectLevelEvent OnSelectLevel;
		public event EditLevelEvent OnEditLevel;

		public ObjectInspectorWindow()
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
		}

		/// <summary>
		/// Rebuilds the tree from MainForm.ActualSolution; level nodes keep the expansion stored in
		/// CydevioLevel.IsExpanded.
		/// </summary>
		public void UpdateObjects()
		{
			treeViewObjects.BeginUpdate();
			treeViewObjects.Nodes.Clear();
			if (MainForm.ActualSolution != null)
			{
				foreach (CydevioLevel level in MainForm.ActualSolution.Levels)
				{
					TreeNodeVariable levelNode = new TreeNodeVariable(level.Name, 0, TreeNodeVariable.NodeType.Level);
					levelNode.Tag = level;
					foreach (CydevioComponent kc in level.Components)
						levelNode.Nodes.Add(new TreeNodeVariable(kc.Name, 0, TreeNodeVariable.NodeType.Component));
					treeViewObjects.Nodes.Add(levelNode);
					if (level.IsExpanded) levelNode.Expand();
				}
			}
			treeViewObjects.EndUpdate();
		}

		/// <summary>
		/// Marks the first selected component of the active level, or the active level itself,
		/// without raising any event.
		/// </summary>
		public void SelectNodeIndirect()
		{
			if (MainForm.ActualSolution == null) return;
			CydevioLevel level = MainForm.ActualSolution.ActiveLevel;
			foreach (TreeNode levelNode in treeViewObjects.Nodes)
			{
				if (levelNode.Text != level.Name) continue;
				treeViewObjects.SelectedNode = levelNode;
				var selected = level.ListSelectedComponents();
				if (selected.Count > 0)
					foreach (TreeNode node in levelNode.Nodes)
						if (node.Text == selected[0].Name) treeViewObjects.SelectedNode = node;
			}
		}

		private void treeViewObjects_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeNodeVariable node = (TreeNodeVariable)e.Node;
			if (node.Type == TreeNodeVariable.NodeType.Level && OnSelectLevel != null) OnSelectLevel(node.Text);
			else if (node.Type == TreeNodeVariable.NodeType.Component && OnSelectComponent != null) OnSelectComponent(node.Text);
		}

		private void treeViewObjects_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeNodeVariable node = (TreeNodeVariable)e.Node;
			if (node.Type == TreeNodeVariable.NodeType.Level && OnEditLevel != null) OnEditLevel(node.Text);
			else if (node.Type == TreeNodeVariable.NodeType.Component && OnEditComponent != null) OnEditComponent(node.Text);
		}

		private void treeViewObjects_AfterExpandCollapse(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Tag is CydevioLevel) ((CydevioLevel)e.Node.Tag).IsExpanded = e.Node.IsExpanded;
		}

		/// <summary>
		/// Closing only hides the window, as with the tool box.
		/// </summary>
		private void ObjectInspectorWindow_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
		}

		private void ObjectInspectorWindow_VisibleChanged(object sender, EventArgs e)
		{
			WorkspaceSettings.ObjectInspectorVisible = this.Visible;
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
	/// <summary>
	/// Tool window listing the global variables with their values; it follows every change of
	/// GlobalVariables.Instance.
	/// </summary>
	public partial class VariablesWindow : Form
	{
		public VariablesWindow()
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			columnName.Text = Loc.W(columnName.Text);
			columnValue.Text = Loc.W(columnValue.Text);
			GlobalVariables.Instance.OnVariablesChange += UpdateVariables;
			UpdateVariables();
		}

		private void UpdateVariables()
		{
			listViewVariables.BeginUpdate();
			listViewVariables.Items.Clear();
			foreach (string name in GlobalVariables.Instance.VariablesNames())
				listViewVariables.Items.Add(name).SubItems.Add(GlobalVariables.Instance.Variables(name).ToString());
			listViewVariables.EndUpdate();
		}

		/// <summary>
		/// Closing only hides the window, as with the tool box.
		/// </summary>
		private void VariablesWindow_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
		}

		private void VariablesWindow_VisibleChanged(object sender, EventArgs e)
		{
			WorkspaceSettings.VariablesBoxVisible = this.Visible;
		}
	}
}

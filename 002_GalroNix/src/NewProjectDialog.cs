using System;
using System.IO;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace GalroNix
{
	/// <summary>
	/// Asks for the name and folder of a new project and offers the templates of
	/// Glob.TemplatePath to start from.
	/// </summary>
	public partial class NewProjectDialog : Form
	{
		public NewProjectDialog()
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			columnName.Text = Loc.W(columnName.Text);
			columnDescription.Text = Loc.W(columnDescription.Text);
			// A machine without templates starts every project empty.
			if (!Directory.Exists(Glob.TemplatePath)) return;
			foreach (string file in Directory.GetFiles(Glob.TemplatePath, "*" + Glob.DefaultExtension))
			{
				string name, description;
				CydevioSolution.FillNameAndDescription(file, out name, out description);
				listViewTemplates.Items.Add(new ListViewItemTemplate(name, description, file));
			}
		}

		public string ProjectName
		{
			get { return editProjectName.Text.Trim(); }
		}

		/// <summary>
		/// Each project gets its own folder, named as the project, under the chosen path.
		/// </summary>
		public string ProjectPath
		{
			get { return Path.Combine(editProjectPath.Text, ProjectName); }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ProjectName.Length == 0)
				MessageBox.Show(Loc.W("errMsgMustBeSet"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// A template row: name, description and the template file it was read from.
	/// </summary>
	public class ListViewItemTemplate : ListViewItem
	{
		public string FileName;

		public ListViewItemTemplate(string name, string description, string fileName)
			: base(name)
		{
			SubItems.Add(description);
			FileName = fileName;
		}
	}
}

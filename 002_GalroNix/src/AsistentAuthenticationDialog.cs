using System;
using System.IO;
using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
	/// <summary>
	/// Writes a user name and password, encoded by ToolFunc.DirectAsistentEncode, to a file the
	/// user picks. Its text is the HTTP Basic token the house expects from the assistant.
	/// </summary>
	public partial class AsistentAuthenticationDialog : Form
	{
		public AsistentAuthenticationDialog()
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
			SaveToFile(saveFileDialog.FileName);
			DialogResult = DialogResult.OK;
		}

		public void SaveToFile(string fileName)
		{
			File.WriteAllText(fileName, ToolFunc.DirectAsistentEncode(editUserName.Text, editPassword.Text));
		}
	}
}

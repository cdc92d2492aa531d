/*
 * Shows the project's metadata in a modal form and writes edits back to it. The constructor stores
 * the project and fills the text boxes. The name field's change handler enables OK only while the
 * name is non-blank. Clicking OK checks the size fields, writes the edited fields back to the
 * project, and closes with DialogResult.OK only if the check passes.
 */
using System;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;


namespace GalroNix
{
	/// <summary>
	/// Dialog-Klasse für die Erstellung des Projektes.
	/// Hauptsächlich um den Namen und den Autor festzulegen.
	/// </summary>
	public partial class ProjectDialog : Form
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public ProjectDialog(CydevioSolution project)
		{
			// Wird für die Windows Form-Designerunterstützung benötigt
			InitializeComponent();
            Loc.LocalizeForm(this);
			editAuthorName.Focus();
			// Project must be set before LoadVariables reads it; filling the name box there also
			// fires the change handler, which sets OK's initial state.
			Project = project;
			this.LoadVariables();
        }

		void EditProjectNameTextChanged(object sender, EventArgs e)
		{
			if (editProjectName.Text.Trim().Length > 0) {
				btnOK.Enabled = true;
				editProjectName.BackColor = System.Drawing.SystemColors.Window;
			} else {
				btnOK.Enabled = false;
				editProjectName.BackColor = System.Drawing.Color.Pink;
			}
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			if (this.StoreVariables())
				this.DialogResult = DialogResult.OK;
		}

		private void LoadVariables() {
			editProjectName.Text = Project.Name;
			editAuthorName.Text = Project.Author;
			editProjectDescr.Text = Project.Description;
			editIdentifier.Text = Project.UniqueIdentifier;
			editWidth.Text = Project.CanvasSize.Width.ToString();
			editHeight.Text = Project.CanvasSize.Height.ToString();
			
			DateTime dt, dtMin = DateTime.MinValue;
			// Stored values are ticks counted from DateTime.MinValue; clamping negatives to 0
			// keeps AddTicks from throwing, and zero or less shows an empty field.
			dt = dtMin.AddTicks(Math.Max(0L, Project.LastSaveDateTime));
			if (Project.LastSaveDateTime > 0)
				editLastSave.Text = dt.ToLongDateString() + " - " + dt.ToShortTimeString();
			else
				editLastSave.Text = "";
			
			dt = dtMin.AddTicks(Math.Max(0L, Project.LastExportDateTime));
			if (Project.LastExportDateTime > 0 ) 
				editLastExport.Text = dt.ToLongDateString() + " - " + dt.ToShortTimeString();
			else
				editLastExport.Text = "";

			// Only the major number is shown, padded to three digits, so 7 becomes "007".
			editVersion.Text = Project.Version.Major.ToString("000");
		}

		private bool StoreVariables() {
			int width = -1, height = -1;

			// Text such as "abc" or "0" shows an error and returns false, leaving the dialog open.
			if (!Int32.TryParse(editWidth.Text, out width) || width <= 0) {
				MessageBox.Show(Loc.W("errMsgIlegalValue") + Environment.NewLine + Loc.W("txtWidth"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (!Int32.TryParse(editHeight.Text, out height) || height <= 0) {
				MessageBox.Show(Loc.W("errMsgIlegalValue") + Environment.NewLine + Loc.W("txtHeight"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// Nothing is written until both sizes pass, so a failed check leaves the project
			// unchanged.
			Project.CanvasSize = new System.Drawing.Size(width, height);
			Project.Name = editProjectName.Text;
			Project.Author = editAuthorName.Text;
			Project.Description = editProjectDescr.Text;
			Project.UniqueIdentifier = editIdentifier.Text;
			return true;
		}

		/// <summary>
		/// Das im Dialog bearbeitete Projekt.
		/// </summary>
		public CydevioSolution Project {
			get;
			set;
		}
	}
}

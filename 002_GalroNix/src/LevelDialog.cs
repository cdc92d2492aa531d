/*
 * Loads the given level's values into the controls on construction. The colour panel and wallpaper
 * button then change only the controls, and the OK handler copies every control back into that
 * same level object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;
using ObdeNia.UI;

namespace GalroNix
{
	/// <summary>
	/// Edits the name, visibility, size, background colour and wallpaper of a level. The values
	/// are written into the given level only on OK.
	/// </summary>
	public partial class LevelDialog : Form
	{
		public CydevioLevel level;

		public LevelDialog(CydevioLevel kl)
		{
			InitializeComponent();
			Loc.LocalizeForm(this);
			level = kl;
			editLevelName.Text = kl.Name;
			checkVisible.Checked = kl.IsVisible;
			editWidth.Value = kl.Size.Width;
			editHeight.Value = kl.Size.Height;
			panelColor.BackColor = kl.BgColor;
			editWallpaper.Text = kl.Wallpaper;
		}

		private void panelColor_Click(object sender, EventArgs e)
		{
			// The shared colour dialog opens on the current panel colour, and the panel's
			// BackColor holds the chosen colour until OK.
			ColorLibrary.mainColorDialog.Color = panelColor.BackColor;
			if (ColorLibrary.mainColorDialog.ShowDialog() == DialogResult.OK)
				panelColor.BackColor = ColorLibrary.mainColorDialog.Color;
		}

		private void btnWallpaper_Click(object sender, EventArgs e)
		{
			ImageLibraryDialog imageLibraryDialog = new ImageLibraryDialog(MainForm.ActualSolution);
			// Preselects the current wallpaper in the image library.
			imageLibraryDialog.InitImage = editWallpaper.Text;
			if (imageLibraryDialog.ShowDialog() == DialogResult.OK)
				editWallpaper.Text = imageLibraryDialog.SelectedImage;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Surrounding spaces are dropped, so " Cave " is stored as "Cave".
			level.Name = editLevelName.Text.Trim();
			level.IsVisible = checkVisible.Checked;
			// NumericUpDown values are decimals, so each is cast to int for the Size.
			level.Size = new Size((int)editWidth.Value, (int)editHeight.Value);
			level.BgColor = panelColor.BackColor;
			level.Wallpaper = editWallpaper.Text;
			// Setting DialogResult closes the modal dialog and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNia.Solution;

namespace ObdeNia.UI
{
    /// <summary>
    /// Lists the images of ImageLibrary with a preview. It can pick an image (SelectionDialog),
    /// manage the library (add/remove) or only show it (ReadOnly).
    /// </summary>
    public partial class ImageLibraryDialog : Form
    {
        private readonly CydevioSolution _solution;
        private string _initImage;
        private bool _readOnly;

        /// <summary>
        /// The solution, if given, is marked as changed when images are added or removed.
        /// </summary>
        public ImageLibraryDialog(CydevioSolution solution)
        {
            InitializeComponent();
            listBoxImages.Font = SystemFonts.MessageBoxFont;
            // Runs after InitializeComponent because the designer texts such as "btnOK" are keys
            // replaced here.
            Loc.LocalizeForm(this);

            _solution = solution;
            ReloadImages();
            // Defaults to picking mode, like ColorLibraryDialog.
            SelectionDialog = true;
        }

        private void listBoxImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = SelectedImage;
            if (name != null && ImageLibrary.Instance.ImageExits(name))
            {
                Image img = ImageLibrary.Instance.GetImage(name);
                pictureBoxPreview.Image = img;
                lblImageInfo.Text = img.Width + " x " + img.Height;
            }
            else
            {
                pictureBoxPreview.Image = null;
                lblImageInfo.Text = "";
            }
            btnRemove.Enabled = name != null;
        }

        private void listBoxImages_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxImages.SelectedIndex > -1)
                DialogResult = DialogResult.OK;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = Glob.ImagesFilter;
            dlg.Multiselect = true;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            string added = null;
            foreach (string file in dlg.FileNames)
            {
                try
                {
                    added = ImageLibrary.Instance.AddImage(file);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(file + Environment.NewLine + ex.Message, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (added != null)
            {
                MarkChanged();
                ReloadImages();
                listBoxImages.SelectedItem = added;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            string name = SelectedImage;
            if (name == null)
                return;
            if (MessageBox.Show(string.Format(Loc.W("questionReallyDelete"), name), Loc.W("txtQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The preview shows the library's own image object, so drop it before removing.
                pictureBoxPreview.Image = null;
                ImageLibrary.Instance.RemoveImage(name);
                MarkChanged();
                ReloadImages();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A selection is required only when the dialog is used to pick an image.
            if (listBoxImages.SelectedIndex > -1 || !SelectionDialog)
                DialogResult = DialogResult.OK;
        }

        private void MarkChanged()
        {
            if (_solution != null)
                _solution.IsChanged = true;
        }

        private void ReloadImages()
        {
            listBoxImages.Items.Clear();
            foreach (string name in ImageLibrary.Instance.ImagesNames)
                listBoxImages.Items.Add(name);
            listBoxImages_SelectedIndexChanged(listBoxImages, EventArgs.Empty);
        }

        /// <summary>
        /// When true (the default), OK closes the dialog only with an image selected.
        /// </summary>
        public bool SelectionDialog { get; set; }

        /// <summary>
        /// Image selected when the dialog opens; a name not in the library selects nothing.
        /// </summary>
        public string InitImage
        {
            get { return _initImage; }
            set
            {
                _initImage = value;
                if (!string.IsNullOrEmpty(value) && listBoxImages.Items.Contains(value))
                    listBoxImages.SelectedItem = value;
                else
                    listBoxImages.ClearSelected();
            }
        }

        /// <summary>
        /// Name of the selected image, or null when nothing is selected.
        /// </summary>
        public string SelectedImage
        {
            get { return listBoxImages.SelectedItem as string; }
        }

        /// <summary>
        /// Hides the add and remove buttons, so the library can only be browsed.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                btnAdd.Visible = !value;
                btnRemove.Visible = !value;
            }
        }
    }
}

/*
 * Lists the color names held by the shared ColorLibrary instance, shows the selected entry's color
 * in a preview panel, and lets the user add, recolor, remove, load and save entries. Each change
 * goes through ColorLibrary.Instance, after which ReloadColors rebuilds the list from ColorNames.
 * Setting SelectedName then reselects an entry and repaints the preview. When SelectionDialog is
 * true, OK and double-click close the dialog only if an entry is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNia.UI
{
    public partial class ColorLibraryDialog : Form
    {
        /// <summary>
        /// Backing field for SelectedName; the change handler ignores a null item, so a cleared
        /// list leaves this value in place.
        /// </summary>
        string _selectedName;
        public ColorLibraryDialog()
        {
            InitializeComponent();
            listBoxColors.Font = SystemFonts.MessageBoxFont;
            Loc.LocalizeForm(this);

            ReloadColors();
            // Defaults to true, so a caller that wants OK to work without a selection must set it
            // to false after construction.
            SelectionDialog = true;
        }


        private void listBoxColors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection, such as after ReloadColors empties the list, is skipped rather
            // than stored.
            if (listBoxColors.SelectedItem == null)
                return;
            _selectedName = listBoxColors.SelectedItem.ToString();
            UpdateSelection();
        }

        private void panelPreview_Click(object sender, EventArgs e)
        {
            if (listBoxColors.SelectedIndex > -1)
            {
                var cd = ColorLibrary.mainColorDialog;
                // The name is captured before the color dialog opens so the entry can be
                // reselected after ReloadColors rebuilds the list.
                string cName = listBoxColors.SelectedItem.ToString();

                if (cd.ShowDialog() == DialogResult.OK)
                {
                    ColorLibrary.Instance.ChangeColor(cName, cd.Color);
                    ReloadColors();
                    SelectedName = cName;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var dlg = new ColorEditDialog();
            // A new entry starts from the color currently shown in the preview.
            dlg.SelectedColor = panelPreview.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ColorLibrary.Instance.AddColor(dlg.SelectedName, dlg.SelectedColor);
                ReloadColors();
                // Reselects the new entry after the rebuild; the setter also repaints the preview.
                SelectedName = dlg.SelectedName;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (listBoxColors.SelectedIndex > -1)
            {
                string name = listBoxColors.SelectedItem.ToString();
                if (MessageBox.Show(string.Format(Loc.W("questionReallyDelete"), name), Loc.W("txtQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ColorLibrary.Instance.RemoveColor(name);
                    // Only the list is rebuilt here; no entry is reselected.
                    ReloadColors();
                }
            }
        }

        private void listBoxColors_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxColors.SelectedIndex > -1)
                DialogResult = DialogResult.OK;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var dlg = new SaveFileDialog();
            dlg.DefaultExt = ".colors";
            dlg.Filter = Glob.ColorFilter;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ColorLibrary.Instance.SaveToFile(dlg.FileName);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = ".colors";
            dlg.Filter = Glob.ColorFilter;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ColorLibrary.Instance.LoadFromFile(dlg.FileName);
                ReloadColors();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK sets no DialogResult in the designer, so leaving this unassigned keeps the
            // dialog open when nothing is selected.
            if(listBoxColors.SelectedIndex > -1 || !SelectionDialog)
                DialogResult = DialogResult.OK;
        }

        void ReloadColors()
        {
            // Rebuilt from scratch in ColorNames order, which drops the current list selection.
            listBoxColors.Items.Clear();
            foreach (string cName in ColorLibrary.Instance.ColorNames)
            {
                listBoxColors.Items.Add(cName);
            }
        }

        void UpdateSelection()
        {
            listBoxColors.SelectedItem = _selectedName;
            panelPreview.BackColor = ColorLibrary.Instance.GetColor(_selectedName);
            // Moves focus to the list so the selection shows as active.
            listBoxColors.Select();
        }

        /// <summary>
        /// Setting this is the way other code reselects an entry and repaints the preview after the
        /// list is rebuilt.
        /// </summary>
        public string SelectedName { 
            get { return _selectedName; } 
            set {
                _selectedName = value;
                UpdateSelection();
            } 
        }

        public bool SelectionDialog { get; set; }
    }
}

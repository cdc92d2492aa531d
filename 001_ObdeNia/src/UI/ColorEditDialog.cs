using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNia.UI
{
    /// <summary>
    /// Asks for the name and value of a new palette colour. OK closes the dialog only when the
    /// name is usable as a new entry of ColorLibrary.
    /// </summary>
    public partial class ColorEditDialog : Form
    {
        public ColorEditDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the designer texts such as "btnOK" are keys
            // replaced here.
            Loc.LocalizeForm(this);
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            var cd = ColorLibrary.mainColorDialog;
            cd.Color = SelectedColor;
            if (cd.ShowDialog() == DialogResult.OK)
                SelectedColor = cd.Color;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = null;
            // "#" starts an RGB value such as "#F0F033", so such a name could never be looked up
            // in the palette.
            if (SelectedName.Length == 0)
                error = "errMsgColorNameEmpty";
            else if (SelectedName.StartsWith("#"))
                error = "errMsgColorNameHash";
            else if (ColorLibrary.Instance.ColorNames.Contains(SelectedName))
                error = "errMsgColorExists";

            if (error != null)
            {
                MessageBox.Show(Loc.W(error), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Select();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        public Color SelectedColor
        {
            get { return panelPreview.BackColor; }
            set { panelPreview.BackColor = value; }
        }

        /// <summary>
        /// The typed name without surrounding spaces.
        /// </summary>
        public string SelectedName
        {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }
    }
}

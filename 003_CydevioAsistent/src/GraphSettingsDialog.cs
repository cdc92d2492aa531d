/*
 * Edits a VariableGraphSetting in a modal dialog. The Load handler copies the caller-assigned
 * Setting into the controls. The user then edits titles (directly or through a TextEditDialog),
 * axis numbers, colors and grid density. OK writes the controls back into the same object through
 * StoreValues. UpdateChecks keeps each input's enabled state in step with its checkbox; it runs
 * once after loading and again on every shared CheckedChanged event. A number that fails to parse
 * keeps the dialog open and shows a message naming the field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using ObdeNia;
using ObdeNia.UI;

namespace CydevioAsistent
{
    public partial class GraphSettingsDialog : Form
    {
        /// <summary>
        /// Must be assigned before ShowDialog, because Load reads it and OK writes into this same
        /// instance, so the caller sees the edits without copying anything back.
        /// </summary>
        public VariableGraphSetting Setting;

        public GraphSettingsDialog()
        {
            InitializeComponent();
            LocalizeMe();
        }

        /// <summary>
        /// Localizes the form caption and the direct children of the tab control and of each tab
        /// page.
        /// </summary>
        private void LocalizeMe()
        {
            Loc.LocalizeForm(this);
            Loc.LocalizeControls(tabControl1.Controls);
            Loc.LocalizeControls(tabTitles.Controls);
            Loc.LocalizeControls(tabAxes.Controls);
            Loc.LocalizeControls(tabAppearance.Controls);
        }

        private void GraphSettingsDialog_Load(object sender, EventArgs e)
        {
            //titles
            txtAxeX.Text = Setting.XAxe;
            txtAxeY.Text = Setting.YAxe;
            txtTitle.Text = Setting.Title;
            checkAutoTitle.Checked = Setting.AutoTitle;
            //axes
            txtMajorStep.Text = Setting.MajorStep.ToString("0.0");
            checkMajorStep.Checked = Setting.AutoMajorStep;
            txtMaxGrace.Text = Setting.MaxGrace.ToString("0.0");
            checkMaxGrace.Checked = Setting.AutoMaxGrace;
            txtMinGrace.Text = Setting.MinGrace.ToString("0.0");
            checkMinGrace.Checked = Setting.AutoMinGrace;
            //appearance
            pnlLineColor.BackColor = Setting.LineColor;
            checkCurve.Checked = Setting.Curve;
            pnlStartColor.BackColor = Setting.StartColor;
            pnlEndColor.BackColor = Setting.EndColor;
            checkGradient.Checked = Setting.GradientFill;
            // If Grid holds a value other than these three, no radio button is checked, and
            // StoreValues then leaves Grid as it was.
            switch (Setting.Grid)
            {
                case VariableGraphSetting.GridDensity.None:
                    this.radioGridNone.Checked = true;
                    break;
                case VariableGraphSetting.GridDensity.Rare:
                    this.radioGridRare.Checked = true;
                    break;
                case VariableGraphSetting.GridDensity.Heavy:
                    this.radioGridHeavy.Checked = true;
                    break;
            }
            //update others
            UpdateChecks();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            // On failure DialogResult stays unset, so the dialog remains open for correction.
            if (StoreValues(out  msg))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(msg, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnAxeX_Click(object sender, EventArgs e)
        {
            txtAxeX.Text = ChangeDialog(txtAxeX.Text);
        }

        private void btnAxeY_Click(object sender, EventArgs e)
        {
            txtAxeY.Text = ChangeDialog(txtAxeY.Text);
        }

        private void btnTitle_Click(object sender, EventArgs e)
        {
            txtTitle.Text = ChangeDialog(txtTitle.Text);
        }

        /// <summary>
        /// Shared by the line, start and end color panels; sender is the panel that was clicked,
        /// and it keeps its color when the picker is cancelled.
        /// </summary>
        private void pnlLineColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                (sender as Panel).BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Wired to the title, major step, max and min grace, and gradient checkboxes, so any of
        /// them refreshes all enabled states.
        /// </summary>
        private void checkAutoTitle_CheckedChanged(object sender, EventArgs e)
        {
            UpdateChecks();
        }

        /// <summary>
        /// Returns the text unchanged when the edit dialog is cancelled.
        /// </summary>
        string ChangeDialog(string property)
        {
            string ret = property;
            TextEditDialog dlg = new TextEditDialog(property);
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ret = dlg.EditedText;
            }
            return ret;
        }

        void UpdateChecks()
        {
            txtTitle.Enabled = lblTitle.Enabled = !checkAutoTitle.Checked;
            bool on;
            txtMajorStep.Enabled = lblMajorStep.Enabled = on = !checkMajorStep.Checked;
            txtMaxGrace.Enabled = lblMaxGrace.Enabled = on = !checkMaxGrace.Checked;
            txtMinGrace.Enabled = lblMinGrace.Enabled = on = !checkMinGrace.Checked;
            // The gradient color panels and their labels are enabled only while gradient fill is
            // checked, the reverse of the automatic checkboxes above.
            pnlStartColor.Enabled = pnlEndColor.Enabled = on = checkGradient.Checked;
            lblColor1.Enabled = lblColor2.Enabled = on;
        }

        /// <summary>
        /// Title fields are written before any number is parsed, so an OK rejected for a bad number
        /// has already updated XAxe, YAxe, Title and AutoTitle.
        /// </summary>
        bool StoreValues(out string message)
        {
            message = string.Empty;
            //titles
            Setting.XAxe = txtAxeX.Text;
            Setting.YAxe = txtAxeY.Text;
            Setting.Title = txtTitle.Text;
            Setting.AutoTitle = checkAutoTitle.Checked;
            double tmp;
            // Each number is parsed even when its automatic box is ticked, so unparsable text in a
            // disabled field still blocks OK.
            if (StoreNumber(txtMajorStep.Text, out tmp))
                Setting.MajorStep = tmp;
            else
            {
                message = string.Format("{0} {1}" , Loc.W("errMsgIlegalValue"), Loc.W("txtMajorStep"));
                return false;
            }
            if (StoreNumber(txtMaxGrace.Text, out tmp))
                Setting.MaxGrace = tmp;
            else
            {
                message = string.Format("{0} {1}", Loc.W("errMsgIlegalValue"), Loc.W("txtMaxGrace"));
                return false;
            }
            if (StoreNumber(txtMinGrace.Text, out tmp))
                Setting.MinGrace = tmp;
            else
            {
                message = string.Format("{0} {1}", Loc.W("errMsgIlegalValue"), Loc.W("txtMinGrace"));
                return false;
            }

            Setting.AutoMajorStep = checkMajorStep.Checked;
            Setting.AutoMaxGrace = checkMaxGrace.Checked;
            Setting.AutoMinGrace = checkMinGrace.Checked;
            //appearance
            Setting.Curve = checkCurve.Checked;
            Setting.GradientFill = checkGradient.Checked;
            //colors
            Setting.LineColor = pnlLineColor.BackColor;
            Setting.StartColor = pnlStartColor.BackColor;
            Setting.EndColor = pnlEndColor.BackColor;
            //grid
            if (radioGridNone.Checked)
                Setting.Grid = VariableGraphSetting.GridDensity.None;
            else if (radioGridRare.Checked)
                Setting.Grid = VariableGraphSetting.GridDensity.Rare;
            else if (radioGridHeavy.Checked)
                Setting.Grid = VariableGraphSetting.GridDensity.Heavy;
            //return
            return true;
        }

        bool StoreNumber(string text, out double value)
        {
            // Commas become dots before parsing with Glob.NumberFormat, so "2,5" and "2.5" are
            // read as the same text.
            text = text.Replace(",", ".");
            return double.TryParse(text, NumberStyles.Number, Glob.NumberFormat, out value);
        }
    }
}

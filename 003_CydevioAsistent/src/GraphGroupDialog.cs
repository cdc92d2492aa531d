using System;
using System.Linq;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace CydevioAsistent
{
    /// <summary>
    /// Edits a graph group's title, layout, fill and variables. Group must be set before the
    /// dialog is shown; on OK it is a new instance, so callers can tell the old one from it.
    /// </summary>
    public partial class GraphGroupDialog : Form
    {
        public GraphGroup Group;

        public GraphGroupDialog()
        {
            InitializeComponent();
            Loc.LocalizeForm(this);
        }

        private void GraphGroupDialog_Load(object sender, EventArgs e)
        {
            txtTitle.Text = Group.Title;
            checkAutoSize.Checked = Group.AutoSize;
            numRows.Value = Math.Max(Group.Rows, 1);
            numCols.Value = Math.Max(Group.Cols, 1);
            checkGradient.Checked = Group.GradientFill;
            pnlStartColor.BackColor = Group.StartColor;
            pnlEndColor.BackColor = Group.EndColor;
            listVariables.Items.AddRange(Group.Variables.ToArray());
            UpdateChecks();
        }

        private void checkAutoSize_CheckedChanged(object sender, EventArgs e)
        {
            UpdateChecks();
        }

        private void UpdateChecks()
        {
            numRows.Enabled = numCols.Enabled = !checkAutoSize.Checked;
            pnlStartColor.Enabled = pnlEndColor.Enabled = checkGradient.Checked;
        }

        /// <summary>
        /// Both colour panels share this handler; the chosen colour goes to the clicked one.
        /// </summary>
        private void pnlStartColor_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
                (sender as Panel).BackColor = colorDialog.Color;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (listVariables.SelectedIndex >= 0)
                listVariables.Items.RemoveAt(listVariables.SelectedIndex);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            GraphGroup g = new GraphGroup(Group);
            g.Title = txtTitle.Text;
            g.AutoSize = checkAutoSize.Checked;
            g.Rows = (int)numRows.Value;
            g.Cols = (int)numCols.Value;
            g.GradientFill = checkGradient.Checked;
            g.StartColor = pnlStartColor.BackColor;
            g.EndColor = pnlEndColor.BackColor;
            g.Variables.Clear();
            g.Variables.AddRange(listVariables.Items.Cast<CydevioVariable>());
            Group = g;
            DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Windows.Forms;
using ObdeNia;

namespace CydevioAsistent
{
    /// <summary>
    /// The house's graph groups: new and edit go through GraphGroupDialog and house.ReplaceGroup,
    /// Show opens the group's graph. The list follows the house's OnGroupUpdated.
    /// </summary>
    public partial class GroupListDialog : Form
    {
        private CydevioHouse house;

        public GroupListDialog(CydevioHouse house)
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            this.house = house;
            house.OnGroupUpdated += house_OnGroupUpdated;
            FormClosed += (o, e) => house.OnGroupUpdated -= house_OnGroupUpdated;
            FillList();
        }

        private void house_OnGroupUpdated(GraphGroup oldGroup, GraphGroup newGroup)
        {
            FillList();
        }

        private void FillList()
        {
            listGroups.Items.Clear();
            foreach (GraphGroup g in house.GraphGroups)
                listGroups.Items.Add(g.Title);
        }

        private GraphGroup SelectedGroup
        {
            get { return listGroups.SelectedIndex < 0 ? null : house.GraphGroups[listGroups.SelectedIndex]; }
        }

        /// <summary>
        /// New (no group selected or the New button) and Edit share this; a null old group makes
        /// ReplaceGroup add the new one.
        /// </summary>
        private void EditGroup(GraphGroup group)
        {
            using (GraphGroupDialog dialog = new GraphGroupDialog())
            {
                dialog.Group = group ?? new GraphGroup();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    house.ReplaceGroup(group, dialog.Group);
                    house.Save();
                }
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            EditGroup(null);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (SelectedGroup != null)
                EditGroup(SelectedGroup);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedGroup != null &&
                MessageBox.Show(Loc.W("questionDeleteGroup"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                house.ReplaceGroup(SelectedGroup, null);
                house.Save();
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (SelectedGroup != null)
                new GraphDialog(house, SelectedGroup).Show();
        }
    }
}

using System;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace CydevioAsistent
{
    /// <summary>
    /// The workspace's house folder and, when a house is open, its connection and startup level.
    /// Solution and house may both be null; their fields are then disabled.
    /// </summary>
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// Null when no house is open; OK then saves only the workspace's house folder.
        /// </summary>
        private CydevioHouse house;

        public SettingsDialog(CydevioSolution solution, CydevioHouse house)
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            this.house = house;
            txtHousePath.Text = WorkspaceSettings.HousePath;
            // The connection fields are filled only from an open house, and are disabled when
            // there is none.
            groupHouse.Enabled = house != null;
            if (house != null)
            {
                txtAddress.Text = house.Address;
                txtUser.Text = house.User;
                txtPassword.Text = house.Password;
                checkDirectMode.Checked = house.DirectMode;
            }
            comboStartupLevel.Enabled = solution != null;
            if (solution != null)
            {
                comboStartupLevel.Items.AddRange(solution.ListLevelsNames(false).ToArray());
                comboStartupLevel.SelectedItem = house.StartupLevel;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The house folder is a workspace setting, so it is saved even when no house is open.
            WorkspaceSettings.HousePath = txtHousePath.Text;
            WorkspaceSettings.Save();
            if (house != null)
            {
                house.Address = txtAddress.Text;
                house.User = txtUser.Text;
                house.Password = txtPassword.Text;
                house.DirectMode = checkDirectMode.Checked;
                // With no level chosen, the house keeps its previous startup level.
                if (comboStartupLevel.SelectedItem != null)
                    house.StartupLevel = (string)comboStartupLevel.SelectedItem;
                house.Save();
            }
            // Setting DialogResult closes a modally shown dialog.
            DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObdeNia;

namespace CydevioAsistent
{
    /// <summary>
    /// Lists the houses, the folders under WorkspaceSettings.HousePath that hold Glob.HouseFile.
    /// A house is added with New and Save, edited with Save and deleted with its folder; OK stores
    /// the fields and returns the chosen house in House.
    /// </summary>
    public partial class HouseListDialog : Form
    {
        public CydevioHouse House;
        private List<CydevioHouse> houses = new List<CydevioHouse>();

        public HouseListDialog()
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            if (Directory.Exists(WorkspaceSettings.HousePath))
                foreach (string dir in Directory.GetDirectories(WorkspaceSettings.HousePath))
                    if (File.Exists(Path.Combine(dir, Glob.HouseFile)))
                    {
                        houses.Add(CydevioHouse.Load(dir));
                        listHouses.Items.Add(houses[houses.Count - 1].Name);
                    }
            if (houses.Count > 0)
                listHouses.SelectedIndex = 0;
        }

        private void listHouses_SelectedIndexChanged(object sender, EventArgs e)
        {
            CydevioHouse h = listHouses.SelectedIndex < 0 ? new CydevioHouse() : houses[listHouses.SelectedIndex];
            txtName.Text = h.Name;
            txtAddress.Text = h.Address;
            txtUser.Text = h.User;
            txtPassword.Text = h.Password;
            checkDirectMode.Checked = h.DirectMode;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            listHouses.SelectedIndex = -1;
            listHouses_SelectedIndexChanged(sender, e);
            txtName.Focus();
        }

        /// <summary>
        /// Writes the fields into the selected house, or into a new one in a folder named after it
        /// when none is selected, and saves it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text == string.Empty) return;
            int i = listHouses.SelectedIndex;
            CydevioHouse h = i < 0 ? new CydevioHouse() : houses[i];
            h.Name = txtName.Text;
            h.Address = txtAddress.Text;
            h.User = txtUser.Text;
            h.Password = txtPassword.Text;
            h.DirectMode = checkDirectMode.Checked;
            if (i < 0)
            {
                h.Directory = Path.Combine(WorkspaceSettings.HousePath, h.Name);
                houses.Add(h);
                listHouses.Items.Add(h.Name);
                listHouses.SelectedIndex = houses.Count - 1;
            }
            else
                listHouses.Items[i] = h.Name;
            h.Save();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int i = listHouses.SelectedIndex;
            if (i >= 0 && MessageBox.Show(Loc.W("questionDeleteHouse"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Directory.Delete(houses[i].Directory, true);
                houses.RemoveAt(i);
                listHouses.Items.RemoveAt(i);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            btnSave_Click(sender, e);
            if (listHouses.SelectedIndex < 0) return;
            House = houses[listHouses.SelectedIndex];
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Shows one branch on three tabs: which variables hang on it, its conditions with their set and
 * current values, and its type and address. The constructor translates the texts, adds the branch
 * name to the title and calls LoadData. LoadData splits the name into a component and a variable
 * name and fills all three lists from the solution. It keeps the component and variable in fields
 * so that activating the address row can edit the address and then call LoadData again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Solution;

namespace GalroNix
{
    public partial class BranchDialog : Form
    {
        public BranchDialog(string branchname)
        {
            InitializeComponent();
            // Runs before the branch name is added, because LocalizeMe passes the current title to
            // Loc.W as its key.
            LocalizeMe();
            Text += " - " + branchname;
            LoadData(branchname);
        }

        #region Members

        /// <summary>
        /// Set by LoadData and read again when the address row is activated.
        /// </summary>
        CydevioComponent _branchComponent;
        CydevioVariable _branchVariable;

        #endregion

        private void LocalizeMe()
        {
            Text = Loc.W(Text);
            tabPageConditions.Text = Loc.W(tabPageConditions.Text);
            tabPageHangs.Text = Loc.W(tabPageHangs.Text);
            tabPageInformations.Text = Loc.W(tabPageInformations.Text);
            columnConditionName.Text = Loc.W("txtName");
            columnConditionValue.Text = Loc.W("txtValue");
            columnConditionCurValue.Text = Loc.W("txtCurrentValue");
            columnComponentName.Text = Loc.W("txtName");
            columnVariableName.Text = Loc.W("txtVariable");
            columnInformationsName.Text = Loc.W("txtName");
            columnInformationsValue.Text = Loc.W("txtValue");
            btnOK.Text = Loc.W(btnOK.Text);
        }

        private void LoadData(string branchname)
        {
            // LoadData also runs after an address edit, so the lists are emptied first to avoid
            // duplicate rows.
            listViewInformations.Items.Clear();
            listViewConditions.Items.Clear();
            listViewHangs.Items.Clear();

            List<CydevioVariable> lTmp = new List<CydevioVariable>();
            Dictionary<string, CydevioCondition> dicTemp;
            string[] cut = ToolFunc.SplitByPoint(branchname);

            // Get all hanged and actual conditions
            lTmp = MainForm.ActualSolution.ListProvidersHangs(branchname, null, out dicTemp);

            // Create list of hanged components and variables
            foreach (CydevioVariable hangVar in lTmp)
            {
                ListViewItem lvitem = new ListViewItem(hangVar.Parent.Name);
                lvitem.SubItems.Add(hangVar.Name);
                listViewHangs.Items.Add(lvitem);
            }

            // Get the parent component
            _branchComponent = MainForm.ActualSolution.GetComponentByName(cut[0]) ?? new CydevioComponent();

            // Get the variable
            _branchVariable = _branchComponent.GetVariable(cut[1]);

            // Fill the info label
            labelInfo.Text = CydevioBranchProvider.GetInfo(_branchVariable.Attributes.Provides, "info");

            // List conditions
            if (_branchVariable.Attributes.HasConditions)
            {

                foreach (string key in _branchVariable.Conditions.Keys)
                {
                    CydevioCondition c = _branchVariable.Conditions[key];
                    // The condition is looked up by the same key in the dictionary from
                    // ListProvidersHangs, so every key of the variable needs an entry there or the
                    // indexer throws.
                    CydevioCondition tmp = dicTemp[key];
                    ListViewItem lvitem = new ListViewItem(c.Name);
                    lvitem.SubItems.Add(c.Value);
                    lvitem.SubItems.Add(tmp.Value);
                    listViewConditions.Items.Add(lvitem);
                }
            }

            // List informations
            ListViewItem lvitem2 = new ListViewItem(Loc.W("txtBranchType"));
            lvitem2.SubItems.Add(CydevioBranchProvider.GetInfo(_branchVariable.Attributes.Provides, "name"));
            listViewInformations.Items.Add(lvitem2);

            lvitem2 = new ListViewItem(Loc.W("txtBranchAddress"));
            // The row name is what the activation handler uses to recognise this row.
            lvitem2.Name = "BranchAddress";
            // The shown address is BranchAddress if it is at least 0, otherwise DefBranchAddress
            // if that is at least 0, otherwise blank. For example, -1 and 3 show 3.
            if (_branchVariable.Attributes.BranchAddress >= 0)
                lvitem2.SubItems.Add(_branchVariable.Attributes.BranchAddress.ToString());
            else if (_branchVariable.Attributes.DefBranchAddress >= 0)
                lvitem2.SubItems.Add(_branchVariable.Attributes.DefBranchAddress.ToString());
            else
                lvitem2.SubItems.Add(String.Empty);
            listViewInformations.Items.Add(lvitem2);
        }

        private void BranchDialogResize(object sender, EventArgs e)
        {
            // Keeps the tab control ending 10 pixels above the OK button.
            tabControl1.SetBounds(tabControl1.Left, tabControl1.Top, tabControl1.Width, btnOK.Top - 10);
        }

        private void listViewInformations_ItemActivate(object sender, EventArgs e)
        {
            if (listViewInformations.FocusedItem.Name == "BranchAddress")
            {
                // Here a BranchAddress of 0 also falls back to the default. For example,
                // BranchAddress 0 and DefBranchAddress 5 show 0 in the list but open the editor at
                // 5.
                int ac = _branchVariable.Attributes.BranchAddress <= 0 ? _branchVariable.Attributes.DefBranchAddress : _branchVariable.Attributes.BranchAddress;
                VariableEditDialog ved = new VariableEditDialog(Loc.W("txtBranchAddress"), ac);
                if (ved.ShowDialog() == DialogResult.OK)
                {
                    // Both attributes get the new value, and the reload rebuilds every list from
                    // the variable's full name.
                    _branchVariable.Attributes.BranchAddress = ved.ChangedValue;
                    _branchVariable.Attributes.DefBranchAddress = ved.ChangedValue;
                    LoadData(_branchVariable.FullName);
                }
            }
        }
    }
}

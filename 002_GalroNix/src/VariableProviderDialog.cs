/*
 * Lets the user pick a reference to another variable, written as a component name, a dot and a
 * variable name, for the CydevioVariable passed in, from a tree of levels, components and
 * variables built from the active solution and its linked projects. The filter settings live in
 * static properties, so every new dialog opens with the choices of the last one; each filter
 * control writes them back and rebuilds the tree. Because a rebuild discards every node,
 * SaveStatus stores the selected path as names and LoadStatus finds it again afterwards, so
 * callers run SaveStatus, LoadObjects, LoadStatus in that order. The text box holds the candidate
 * value, and it becomes SelectedValue on Enter, on a favorite pick, on OK or on a double click.
 */
using ObdeNia;
using ObdeNia.Solution;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace GalroNix
{
    public partial class VariableProviderDialog : Form
    {
        /// <summary>
        /// Bit flags that combine, e.g. Numbers and Strings checked gives 1 | 8 = 9, and All is 15.
        /// </summary>
        [Flags]
        private enum ShowTypes
        {
            None = 0,
            Numeric = 1,
            Logical = 2,
            Calendar = 4,
            String = 8,
            All = Numeric | Logical | Calendar | String
        }

        /// <summary>
        /// Plain values, not flags: exactly one applies at a time, matching the radio buttons in
        /// groupAccessFilter.
        /// </summary>
        private enum AccessTypes
        {
            All = 0,
            UserRead = 1,
            UserWrite = 2,
            ServiceRead = 3,
            ServiceWrite = 4,
        }

        /// <summary>
        /// Starts as the edited variable's Value and is read by the caller once the dialog returns
        /// OK.
        /// </summary>
        public string SelectedValue { get; set; }

        /// <summary>
        /// The variable being edited; its ValueType and Attributes.Requires decide in LoadObjects
        /// which candidates are offered.
        /// </summary>
        private CydevioVariable _variable;
        /// <summary>
        /// True until the Shown handler ends, so the CheckedChanged events raised while it copies
        /// settings into the controls do not rebuild the tree or overwrite the static settings.
        /// </summary>
        private bool firstShow = true;
        /// <summary>
        /// Static, so the last selected path is restored in the next dialog as well.
        /// </summary>
        private static SaveItems saveItems;
        private static bool StrictType { get; set; }
        private static bool ShowDevices { get; set; }
        private static bool ShowDrivers { get; set; }
        private static bool ShowRooms { get; set; }
        private static bool ShowUsed { get; set; }
        private static ShowTypes ShowType { get; set; }
        private static AccessTypes AccessType { get; set; }

        /// <summary>
        /// Defaults for the first dialog: all component classes, strict type match, used variables
        /// hidden, every value type, user read rights.
        /// </summary>
        static VariableProviderDialog()
        {
            saveItems = new SaveItems();
            StrictType = true;
            ShowDevices = true;
            ShowDrivers = true;
            ShowRooms = true;
            ShowUsed = false;
            ShowType = ShowTypes.All;
            AccessType = AccessTypes.UserRead;
        }

        public VariableProviderDialog(CydevioVariable cydevioVariable)
        {
            InitializeComponent();

            txtSelectedValue.Font = listViewFavorites.Font = treeViewComponents.Font = SystemFonts.MenuFont;

            // Runs after InitializeComponent so every control already exists when its texts are
            // replaced.
            Loc.LocalizeForm(this);
            Loc.LocalizeMenuStrip(contextMenuStrip1.Items);
            Loc.LocalizeMenuStrip(contextMenuStrip2.Items);

            _variable = cydevioVariable;
            SelectedValue = cydevioVariable.Value;

            // Type and access filters only act in LoadObjects when the edited variable's base type
            // is "variable", so their groups are hidden otherwise.
            if (cydevioVariable.ValueType.BaseType != "variable")
            { 
                groupAccessFilter.Visible = false;
                groupTypeFilter.Visible = false;
            }
        }

        private void VariableDialog_Shown(object sender, EventArgs e)
        {
            // Setting Checked raises checkStrict_CheckedChanged, which returns at once because
            // firstShow is still true.
            checkDevices .Checked = ShowDevices;
            checkDrivers .Checked = ShowDrivers;
            checkRoom    .Checked = ShowRooms;
            checkStrict  .Checked = StrictType;
            checkUsed    .Checked = ShowUsed;

            LoadAccessTypes();
            LoadObjects();
            ShowSelectedValue();
            firstShow = false;
        }

        /// <summary>
        /// Shared handler for every checkbox and radio button. Switching radio buttons raises it
        /// for the button that clears and for the one that sets, so the tree can be rebuilt twice.
        /// </summary>
        private void checkStrict_CheckedChanged(object sender, EventArgs e)
        {
            if (firstShow) return;

            ShowDevices = checkDevices .Checked;
            ShowDrivers = checkDrivers .Checked;
            ShowRooms   = checkRoom    .Checked;
            StrictType  = checkStrict  .Checked;
            ShowUsed    = checkUsed    .Checked;

            // Rebuilt from zero each time, e.g. only Numbers and Bools checked gives 1 | 2 = 3.
            ShowType = ShowTypes.None;
            if (checkNumbers .Checked) ShowType |= ShowTypes.Numeric;
            if (checkBools   .Checked) ShowType |= ShowTypes.Logical;
            if (checkCalendar.Checked) ShowType |= ShowTypes.Calendar;
            if (checkString  .Checked) ShowType |= ShowTypes.String;

            // If no radio button is checked, AccessType keeps its previous value.
            if (checkAccessAll   .Checked) AccessType = AccessTypes.All;
            else
            if (checkUserRead    .Checked) AccessType = AccessTypes.UserRead;
            else
            if (checkUserWrite   .Checked) AccessType = AccessTypes.UserWrite;
            else
            if (checkServiceRead .Checked) AccessType = AccessTypes.ServiceRead;
            else
            if (checkServiceWrite.Checked) AccessType = AccessTypes.ServiceWrite;

            // The selection is saved as names before LoadObjects clears the tree and is looked up
            // again afterwards.
            SaveStatus();
            LoadObjects();
            LoadStatus();
        }

        private void txtSelectedValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits typed text; other keys edit the box without touching
            // SelectedValue or the tree.
            if (e.KeyChar == (char)Keys.Enter)
            {
                SelectedValue = txtSelectedValue.Text;
                ShowSelectedValue();
            }
        }

        private void treeViewComponents_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MakeSelection(e.Node);
        }

        private void treeViewComponents_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MakeSelection(e.Node);
        }

        private void mnAddToFavorites_Click(object sender, EventArgs e)
        {
            // Adds whatever the text box holds, typed or picked; the rebuild then refills the
            // favorites list.
            MainForm.ActualSolution.AddFavorite(txtSelectedValue.Text);
            SaveStatus();
            LoadObjects();
            LoadStatus();
        }

        private void mnRemoveFromFavorite_Click(object sender, EventArgs e)
        {
            if (listViewFavorites.SelectedItems.Count > 0)
            {
                // Favorite items carry the variable's full name as text, the same key used when
                // adding.
                MainForm.ActualSolution.RemoteFavorite(listViewFavorites.SelectedItems[0].Text);
                SaveStatus();
                LoadObjects();
                LoadStatus();
            }
        }

        private void listViewFavorites_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectFavorite();
        }

        private void listViewFavorites_Click(object sender, EventArgs e)
        {
            SelectFavorite();
        }

        /// <summary>
        /// A double click picks the favorite and closes the dialog with OK in one step.
        /// </summary>
        private void listViewFavorites_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectFavorite();
            SelectedValue = txtSelectedValue.Text;
            SaveStatus();
            DialogResult = DialogResult.OK;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The text box may hold typed text that matches no tree node; it is returned as it
            // stands.
            SelectedValue = txtSelectedValue.Text;
            SaveStatus();
            DialogResult = DialogResult.OK;
        }

        private void treeViewComponents_DoubleClick(object sender, EventArgs e)
        {
            // Only variable nodes are accepted; a double click on a level or component node does
            // not close the dialog.
            TreeNodeVariable node = treeViewComponents.SelectedNode as TreeNodeVariable;
            if (node != null && node.Type == TreeNodeVariable.NodeType.Variable)
            {
                // Builds the value from the component node's text, e.g. component "Lamp" and
                // variable "On" give "Lamp.On"; components of linked projects include their
                // NamePreposition prefix.
                txtSelectedValue.Text = node.Parent.Text + "." + node.Text;
                treeViewComponents.SelectedNode = node;
                SelectedValue = txtSelectedValue.Text;
                SaveStatus();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Called from both AfterSelect and NodeMouseClick so keyboard navigation and mouse clicks
        /// both copy a variable path into the text box.
        /// </summary>
        private void MakeSelection(TreeNode treeNode)
        {
            TreeNodeVariable node = treeNode as TreeNodeVariable;
            if (node != null && node.Type == TreeNodeVariable.NodeType.Variable)
            {
                txtSelectedValue.Text = node.Parent.Text + "." + node.Text;
                treeViewComponents.SelectedNode = node;
            }
        }

        private void SelectFavorite()
        {
            if (listViewFavorites.SelectedItems.Count > 0)
            {
                // Updates SelectedValue as well, so SelectValue can move the tree to the matching
                // node.
                txtSelectedValue.Text = listViewFavorites.SelectedItems[0].Text;
                SelectedValue = txtSelectedValue.Text;
                SelectValue();
            }
        }

        private void ShowSelectedValue()
        {
            // With no value the tree falls back to the path saved from the last dialog or rebuild.
            if (!String.IsNullOrEmpty(SelectedValue))
            {
                txtSelectedValue.Text = SelectedValue;
                SelectValue();
            }
            else
                LoadStatus();

            treeViewComponents.Select();
        }

        private void SaveStatus()
        {
            // A fresh struct clears all three names, so a level selection does not keep an earlier
            // component or variable name.
            saveItems = new SaveItems();

            if (treeViewComponents.SelectedNode != null)
            {
                // The cast holds because LoadObjects adds only TreeNodeVariable nodes.
                TreeNodeVariable selectedNode = (TreeNodeVariable)treeViewComponents.SelectedNode;
                if (selectedNode.Type == TreeNodeVariable.NodeType.Level)
                    saveItems.LevelName = selectedNode.Text;
                else
                    if (selectedNode.Type == TreeNodeVariable.NodeType.Component)
                    {
                        saveItems.ComponentName = selectedNode.Text;
                        saveItems.LevelName = (selectedNode.Parent as TreeNodeVariable).Text;
                    }
                    else
                        if (selectedNode.Type == TreeNodeVariable.NodeType.Variable)
                        {
                            saveItems.VariableName = selectedNode.Text;

                            TreeNodeVariable tParent = selectedNode.Parent as TreeNodeVariable;
                            saveItems.ComponentName = tParent.Text;
                            saveItems.LevelName = (tParent.Parent as TreeNodeVariable).Text;
                        }
            }
        }

        private void LoadStatus()
        {
            // Without a level name there is nothing to restore and the selection stays as it is.
            if (String.IsNullOrEmpty(saveItems.LevelName)) return;

            // Walks level, component, variable by text and stops at the first name that is empty
            // or not found, leaving the deepest match selected; e.g. level "L1" and component
            // "Lamp" with no variable selects Lamp and expands L1.
            foreach (TreeNodeVariable nLevel in treeViewComponents.Nodes)
                if (nLevel.Text == saveItems.LevelName)
                {
                    treeViewComponents.SelectedNode = nLevel;
                    if (String.IsNullOrEmpty(saveItems.ComponentName)) break;

                    foreach (TreeNodeVariable nComponent in nLevel.Nodes)
                        if (nComponent.Text == saveItems.ComponentName)
                        {
                            treeViewComponents.SelectedNode = nComponent;
                            nLevel.Expand();
                            if (String.IsNullOrEmpty(saveItems.VariableName)) break;

                            foreach (TreeNodeVariable nVariable in nComponent.Nodes)
                                if (nVariable.Text == saveItems.VariableName)
                                {
                                    treeViewComponents.SelectedNode = nVariable;
                                    nComponent.Expand();
                                    break;
                                }
                            break;
                        }
                    break;
                }

            treeViewComponents.Select();
        }

        private void SelectValue()
        {
            // names[0] is compared with component texts and names[1] with variable texts.
            string[] names = ToolFunc.SplitByPoint(SelectedValue);
            if (names.Length == 0) return;

            // Searches every level; the first component with a matching name wins, and the method
            // returns even if no variable in it matches.
            foreach (TreeNodeVariable nLevel in treeViewComponents.Nodes)
                foreach (TreeNodeVariable nComponent in nLevel.Nodes)
                    if (nComponent.Text == names[0])
                    {
                        nLevel.Expand();
                        treeViewComponents.SelectedNode = nComponent;
                        foreach (TreeNodeVariable nVariable in nComponent.Nodes)
                            if (names.Length > 1 && nVariable.Text == names[1])
                            {
                                treeViewComponents.SelectedNode = nVariable;
                                nComponent.Expand();
                                break;
                            }
                        return;
                    }
        }

        private void LoadAccessTypes()
        {
            // Copies the static flags into the type checkboxes, one bit per box.
            checkNumbers .Checked = (ShowType & ShowTypes.Numeric)  == ShowTypes.Numeric;
            checkBools   .Checked = (ShowType & ShowTypes.Logical)  == ShowTypes.Logical;
            checkCalendar.Checked = (ShowType & ShowTypes.Calendar) == ShowTypes.Calendar;
            checkString  .Checked = (ShowType & ShowTypes.String)   == ShowTypes.String;

            // Checking one radio button clears the others in the group, so only one access choice
            // shows.
            switch (AccessType)
            {
                case AccessTypes.All         : checkAccessAll   .Checked = true;  break;
                case AccessTypes.UserRead    : checkUserRead    .Checked = true;  break;
                case AccessTypes.UserWrite   : checkUserWrite   .Checked = true;  break;
                case AccessTypes.ServiceRead : checkServiceRead .Checked = true;  break;
                case AccessTypes.ServiceWrite: checkServiceWrite.Checked = true;  break;
            }
        }


        /// <summary>
        /// Rebuilds the tree and the favorites list from scratch on every call; with no active
        /// solution both stay empty.
        /// </summary>
        private void LoadObjects()
        {
            treeViewComponents.Nodes.Clear();
            listViewFavorites .Items.Clear();

            if (!ReferenceEquals(MainForm.ActualSolution, null))
            {
                var solution = MainForm.ActualSolution;
                solution.ReloadLinkedProjects();

                // Local levels get a single space as level prefix and none on component names;
                // linked projects prefix both with their NamePreposition.
                var levels = solution.Levels.Select(l => new { l, prep1 = " ", prep2 = "" })
                    .Concat(solution.linkedProjects.SelectMany(s => s.Levels.Select(l => new { l, prep1 = s.NamePreposition, prep2 = s.NamePreposition }))).ToList();

                foreach (var level in levels)
                {
                    TreeNodeVariable nLevel = new TreeNodeVariable(level.prep1 + level.l.Name, 0, TreeNodeVariable.NodeType.Level);
                    foreach (CydevioComponent cp in level.l.Components)
                    {
                        // Widget components are always skipped, whatever the view settings.
                        if (cp.Properties.Class == ComponentClass.Device  && !ShowDevices) continue;
                        if (cp.Properties.Class == ComponentClass.Driver  && !ShowDrivers) continue;
                        if (cp.Properties.Class == ComponentClass.Widget  ) continue;
                        if (cp.Properties.Class == ComponentClass.Room    && !ShowRooms) continue;

                        // Image indexes match the keys set on imageList1: 1 device, 2 driver, 4
                        // room, with 1 as the default.
                        int nType = 1;
                        if (cp.Properties.Class == ComponentClass.Driver) nType = 2; else if (cp.Properties.Class == ComponentClass.Widget) nType = 3; else if (cp.Properties.Class == ComponentClass.Room) nType = 4;
                        TreeNodeVariable nComponent = new TreeNodeVariable(level.prep2 + cp.Name, nType, TreeNodeVariable.NodeType.Component);

                        foreach (string ckey in cp.Variables.Keys)
                        {
                            CydevioVariable cv = cp.GetVariable(ckey);

                            // A candidate with the same base type whose Provides equals the edited
                            // variable's Requires is accepted, and with StrictType also needs the
                            // same type name; otherwise only a "variable" target lets it through
                            // the type and access filters, and any other case skips it.
                            if (_variable.ValueType.BaseType == cv.ValueType.BaseType && _variable.Attributes.Requires == cv.Attributes.Provides)
                            { 
                                if (StrictType && _variable.ValueType.Name != cv.ValueType.Name) continue;
                            }
                            else
                                if (_variable.ValueType.BaseType == "variable")
                                {
                                    // A candidate passes if it matches at least one checked type
                                    // class.
                                    bool validNumbers  = (ShowType & ShowTypes.Numeric)  == ShowTypes.Numeric  && BravoRix.IsNumeric(cv.ValueType);
                                    bool validCalendar = (ShowType & ShowTypes.Calendar) == ShowTypes.Calendar && cv.ValueType.BaseType == "calendar";
                                    bool validBools    = (ShowType & ShowTypes.Logical)  == ShowTypes.Logical  && cv.ValueType.BaseType == "bool"    ;
                                    bool validString   = (ShowType & ShowTypes.String)   == ShowTypes.String   && cv.ValueType.BaseType == "string"  ;
                                    if (!validNumbers && !validCalendar && !validBools && !validString) continue;

                                    // AccessTypes.All has no check here, so every candidate that
                                    // passed the type filter remains.
                                    if (AccessType == AccessTypes.UserRead     && !cv.ReadRights     (AccessRole.User   )) continue;
                                    if (AccessType == AccessTypes.UserWrite    && !cv.WriteRights    (AccessRole.User   )) continue;
                                    if (AccessType == AccessTypes.ServiceRead  && !cv.ReadRights     (AccessRole.Service)) continue;
                                    if (AccessType == AccessTypes.ServiceWrite && !cv.WriteRights    (AccessRole.Service)) continue;
                                }
                                else
                                    continue;

                            // Only candidates whose varSelectSatisfy is true appear in the tree or
                            // the favorites list.
                            if (cv.varSelectSatisfy)
                            { 
                                if (!ShowUsed)
                                {
                                    bool used = false;
                                    Dictionary<string, CydevioCondition> linked;
                                    // A candidate counts as used when any entry in linked has a
                                    // Value that converts to 0 or less.
                                    List<CydevioVariable> Providers = MainForm.ActualSolution.ListProvidersHangs(cv.FullName, null, out linked);
                                    foreach (string varName in linked.Keys)
                                        if (Convert.ToInt32(linked[varName].Value) <= 0)
                                        {
                                            used = true;
                                            break;
                                        }
                                    // A used variable is still listed when it is the current
                                    // value, so the dialog can select it.
                                    if (used && cv.FullName != SelectedValue) continue;
                                }

                                nComponent.Nodes.Add(new TreeNodeVariable(cv.Name, 5, TreeNodeVariable.NodeType.Variable) { BravoRix = cv.ValueType});
                                // The favorites list shows only favorites that pass the same
                                // filters as the tree.
                                if (MainForm.ActualSolution.IsInFavorites(cv.FullName)) listViewFavorites.Items.Add(cv.FullName);
                            }
                        }
                        // Components with no listed variables are left out, while levels are added
                        // even when empty.
                        if (nComponent.Nodes.Count > 0) nLevel.Nodes.Add(nComponent);
                    }
                    treeViewComponents.Nodes.Add(nLevel);
                }
            }

            // Sorts levels, components and variables by their text.
            treeViewComponents.Sort();
        }

        /// <summary>
        /// Stores names rather than node references, because every node is recreated on rebuild.
        /// </summary>
        private struct SaveItems
        {
            public string LevelName;
            public string ComponentName;
            public string VariableName;
        }
    }
}

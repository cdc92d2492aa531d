/*
 * Shows one component in a dialog with four tabs: editable variables, read-only factory values, a
 * providers list and an information list, all filled from the component's XML definition file. The
 * dialog works on copies of the component's variables. On OK, StoreVariables sends each control's
 * text through StoreValue, which validates and converts it, and only if every variable passes are
 * the copies assigned back to the component. In direct mode the OK button is hidden and the
 * variables tab becomes a live view. A background thread polls ReceiveComponentVariablesDirect
 * about every two seconds and posts values to the controls with BeginInvoke, while clicking a
 * writable control sends a new value at once through SetVariableNoThread.
 */
namespace CydevioAsistent {

using ObdeNia;
using ObdeNia.Solution;
using ObdeNia.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

public class ComponentDialogAs : Form {
    /// <summary>
    /// The component shown by the dialog; its Variables are replaced only in btnOK_Click, and only
    /// after every value has been stored.
    /// </summary>
    public CydevioComponent EdComponent;

    public CydevioHouse House;

    /// <summary>
    /// Working copies keyed as in the component. StoreValue looks entries up by
    /// VariableControl.Variable.Name, so each key is expected to equal its variable's Name.
    /// </summary>
    private Dictionary<string, CydevioVariable> Variables;

    private ColumnHeader columnInfoName;

    private TabPage tabPageInformations;

    private TabPage tabPageFactory;

    private ColumnHeader columnInfoValue;

    private Button btnCancel;

    private ColumnHeader columnProviderRegister;

    private ListView listViewInformations;

    private Button btnOK;

    private ListView listViewProviders;

    private TabPage tabPageVariables;

    private ColumnHeader columnProviderType;
    private ColumnHeader columnProviderInfo;

    private TabPage tabPageProviders;
    private ColumnHeader columnProviderName;
    private ColumnHeader columnProviderIO;

    private TabControl tabControl;

    private TableLayoutPanel variablesTable;

    private TextBox txtDescription;

    private TableLayoutPanel variablesTableF;
    private SplitContainer splitContainer1;
    private ColumnHeader columnHeader1;
    /// <summary>
    /// Placeholder shown by direct-mode controls before the first poll. The check in assignValue
    /// treats replacing it as no change, so first values are not highlighted.
    /// </summary>
    private string receivingText = "(receiving...)";

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private SplitContainer splitContainer2;
    private TextBox txtLongInfo;

    /// <summary>
    /// InitializeComponent must run before LocalizeMe because the controls it translates must
    /// exist. Variables must be built before LoadVariables, which filters the XML by its keys and
    /// hands it to the control factories.
    /// </summary>
    public ComponentDialogAs(CydevioComponent kc, CydevioHouse house) {
        this.InitializeComponent();
        this.LocalizeMe();
        this.EdComponent = kc;
        this.House = house;
        // Each variable is copied into a new CydevioVariable bound to kc, so edits made in this
        // dialog reach the component only when OK stores them.
        this.Variables = kc.Variables.ToDictionary(p => p.Key, p => new CydevioVariable(p.Value, kc));
        this.LoadVariables();
        // Appended after LocalizeMe, so the component name is added to the localized title and is
        // not itself passed through Loc.W.
        this.Text += " - " + kc.Name;
        if (House.HouseConnection._directMode) {
            this.btnOK.Visible = false;
            this.btnCancel.SendToBack();
            this.btnCancel.Click += (o, e) => this.Close();
            this.tabControl.Dock = DockStyle.Fill;

            // Shared by the UI thread, which sets it in FormClosing, and the polling thread, which
            // reads it. The BeginInvoke check and the setter both hold lock(this), so no update is
            // posted once closing has begun.
            bool formClosed = false;
            Thread t = new Thread(delegate() {
                while (!formClosed) {
                    Dictionary<string, string> result = new Dictionary<string,string>();
                    try {
                        // An exception leaves result empty, so every control then gets a null
                        // value: datetime controls receive "0" and the others show "ERROR 101".
                        result = house.HouseConnection.ReceiveComponentVariablesDirect(kc);
                    }
                    catch (Exception) {
                    }
                    // Runs on the UI thread through BeginInvoke and turns a raw value into display
                    // text. Datetime values go straight to SetDateTimeValue and return before the
                    // color update. Null becomes "ERROR 101", and enum values become their
                    // localized info text.
                    Action<VariableControl, string> assignValue = delegate(VariableControl vc2, string val) {
                        CydevioVariable v = vc2.Variable;
                        string txt;
                        if (v.ValueType.Name == "datetime") {
                            vc2.SetDateTimeValue(val ?? "0");
                            return;
                        }
                        else {
                            if (val == null)
                                txt = "ERROR 101";
                            else if (v.ValueType.IsEnum)
                                txt = BravoRix.GetEnumInfoByValue(v.ValueType.Name, val);
                            else if (v.ValueType.Name == "CalendarIndex") {
                                txt = val;
                            }
                            else {
                                txt = val;
                            }
                        }
                        // The comparison runs before the text is replaced, so it compares old and
                        // new. Example: "12" then "13" is painted as changed; the next poll with
                        // "13" again paints it as unchanged.
                        SetBgColor(vc2, vc2.Text != txt && vc2.Text != receivingText);
                        vc2.Text = txt;
                    };

                    foreach (Control c in variablesTable.Controls) {
                        if (c.GetType().Name == "VariableControl") {
                            VariableControl vc = (VariableControl) c;
                            if (vc.Variable != null) {
                                string vname = vc.Variable.FullName;
                                string val;
                                // When the variable's FullName is missing from result, TryGetValue
                                // leaves val null, which assignValue shows as an error.
                                result.TryGetValue(vname, out val);
                                lock (this) {
                                    if (!formClosed) vc.BeginInvoke(assignValue, vc, val);
                                }
                            }
                        }
                    }
                    DateTime now = DateTime.Now;
                    // Rounds the current time down to the tenth of a second and adds 1000 ms on
                    // odd seconds, so the loop wakes near even-second boundaries. Example: at
                    // 13.470 s, msInPeriod = 400 + 1000 = 1400 and the sleep is 600 ms; at 12.470 s,
                    // msInPeriod = 400 and the sleep is 1600 ms. The sleep is always between 101 and
                    // 2000 ms.
                    int msInPeriod = (((now.Millisecond / 100) * 100) + ((now.Second % 2) * 1000));
                    Thread.Sleep(2000 - msInPeriod);
                }
            });
            // The thread starts on Load, after the form and its controls have window handles,
            // because BeginInvoke on a control needs its handle.
            this.Load += (o, e) => t.Start();
            // Set under the same lock as the BeginInvoke check. The loop exits after its current
            // sleep ends.
            this.FormClosing += (o, e) => { lock (this) { formClosed = true; } };
        }
    }

    /// <summary>
    /// Each designer Text holds a resource key that Loc.W replaces. The two information column
    /// headers use literal keys instead.
    /// </summary>
    private void LocalizeMe() {
        this.Text = Loc.W(this.Text);
        this.tabPageVariables.Text = Loc.W(tabPageVariables.Text);
        this.tabPageFactory.Text = Loc.W(tabPageFactory.Text);
        this.tabPageProviders.Text = Loc.W(tabPageProviders.Text);
            this.columnProviderName.Text = Loc.W(columnProviderName.Text);
            this.columnProviderType.Text = Loc.W(columnProviderType.Text);
            this.columnProviderIO.Text = Loc.W(columnProviderIO.Text);
            this.columnProviderRegister.Text = Loc.W(columnProviderRegister.Text);
            this.columnProviderInfo.Text = Loc.W(columnProviderInfo.Text);
        this.tabPageInformations.Text = Loc.W(tabPageInformations.Text);
            this.columnInfoName.Text = Loc.W("txtName");
            this.columnInfoValue.Text = Loc.W("txtValue");
        this.btnOK.Text = Loc.W(btnOK.Text);
        this.btnCancel.Text = Loc.W(btnCancel.Text);
    }

    /// <summary>
    /// Loads the definition from Glob.ComponentsPath plus the component's file name. The providers
    /// list gets one row per variable element, in XML order, whose name is a key of Variables and
    /// whose Provides attribute is not empty. The register column is filled only for Bin variables.
    /// </summary>
    private void LoadVariables() {
        XDocument doc = XDocument.Load(Glob.ComponentsPath + this.EdComponent.Base.FileName);
        doc.Root.Elements("variable")
            .Where(e => e.Attribute("name") != null && Variables.ContainsKey(e.Attribute("name").Value)) 
            .Select(e => Variables[e.Attribute("name").Value])
            .Where(kv => kv.Attributes.Provides != "")
            .Select(kv => new ListViewItem(new string[]{
                kv.Name, kv.ValueType.Name, 
                kv.Attributes.Provides,
                (kv.Attributes.Bin ? kv.Attributes.Offset.ToString() + (kv.Attributes.Mask > 0 ? kv.Attributes.Mask.ToString() : "") : ""),
                kv.Info,
                ObdeNia.ToolFunc.GetHangsList(House.HouseConnection._solution, kv.FullName, true)
            }))
            .ToList().ForEach(l => this.listViewProviders.Items.Add(l));


        // The same XML root is placed twice: into the variables table through
        // PrepareVariableControl with false, and into the factory table through
        // PrepareVariableControlF with true.
        VariableControl.PlaceVariables(Variables, doc.Root, this.variablesTable, new Func<CydevioVariable, VariableControl>(this.PrepareVariableControl), false);
        VariableControl.PlaceVariables(Variables, doc.Root, this.variablesTableF, new Func<CydevioVariable, VariableControl>(this.PrepareVariableControlF), true);

        
        // The address row appears only for Device components with Address above -1. The
        // design-time ID row appears only when dtID is above -1. The file row is always added,
        // followed by one name/value row per property element, and each of those elements needs
        // both attributes.
        if (this.EdComponent.Properties.Class == ComponentClass.Device && this.EdComponent.Base.Address > -1) {
            ListViewItem l1 = new ListViewItem(Loc.W("txtDeviceAddress"));
            l1.SubItems.Add(this.EdComponent.Base.Address.ToString());
            this.listViewInformations.Items.Add(l1);
        }
        if (this.EdComponent.Base.dtID > -1) {
            ListViewItem l1 = new ListViewItem(Loc.W("txtDesignTimeID"));
            l1.SubItems.Add(this.EdComponent.Base.dtID.ToString());
            this.listViewInformations.Items.Add(l1);
        }
        {
            ListViewItem l1 = new ListViewItem(Loc.W("txtComponentFile"));
            l1.SubItems.Add(this.EdComponent.Base.FileName);
            this.listViewInformations.Items.Add(l1);
        }
        doc.Root.Elements("property")
            .Select(e => new ListViewItem(new string[] {e.Attribute("name").Value, e.Attribute("value").Value}))
            .ToList().ForEach(x => this.listViewInformations.Items.Add(x));
        this.txtDescription.Text = this.EdComponent.Base.Description;
        XElement elLongInfo = doc.Root.Elements("property").FirstOrDefault(e => e.Attribute("name").Value == "LongInfo");
        // Converting CRLF to LF and then every LF to CRLF turns mixed line endings into CRLF
        // throughout, which the multiline TextBox needs to break lines.
        if (elLongInfo != null) this.txtLongInfo.Text = elLongInfo.Value.Replace("\r\n","\n").Replace("\n","\r\n").Trim();
        int lincount;
        {
            XElement elRowDef = doc.Root.Elements("property").FirstOrDefault(e => e.Attribute("name").Value == "LongInfoRows");
            // Falls back to 2 rows when the LongInfoRows property is missing or its value is not
            // an integer.
            if (elRowDef == null || !Int32.TryParse(elRowDef.Attribute("value").Value, out lincount)) lincount = 2;
        }
        // Leaves lincount+1 text lines for the bottom panel. Example: height 429, font height 13
        // and 2 rows give 429 - 3*13 = 390.
        this.splitContainer1.SplitterDistance = splitContainer1.Height - (lincount+1) * this.txtLongInfo.Font.Height;
        // Width is the frame around the tab control plus 275 per variables-table column plus 35,
        // capped at 870. Height is the frame plus (rows+1) times VariableControl.MAX_HEIGHT plus
        // 45, at least 300. Example: a 15 px frame and 2 columns give 15 + 550 + 35 = 600.
        this.SetClientSizeCore(
            Math.Min(870, this.Width - this.tabControl.Width + this.variablesTable.ColumnCount * 275 + 35),
            Math.Max(300, this.Height - this.tabControl.Height + (this.variablesTable.RowCount + 1) * VariableControl.MAX_HEIGHT + 45)
        );
    }

    private void SetBgColor(VariableControl vc, bool changed) {
        // wr is true when neither user nor service may write the variable. Read-only values are
        // SkyBlue when changed and light gray when not; writable ones are PaleTurquoise when
        // changed and White when not.
        bool wr = !(vc.Variable.Attributes.Access.UserWrite || vc.Variable.Attributes.Access.ServiceWrite);
        Color color = Color.White;
        if (wr && changed) color = Color.SkyBlue;
        if (wr && !changed) color = Color.FromArgb(0xD2, 0xD2, 0xD2);
        if (!wr && changed) color = Color.PaleTurquoise;
        vc.BackColor = color;
    }

    /// <summary>
    /// Builds each control of the variables table. The branches are checked in order: direct mode,
    /// null runtime value, _Name or Requires, enum, bool, CalendarIndex, then plain text. Every
    /// result then gets the validity coloring and an optional graph button.
    /// </summary>
    private VariableControl PrepareVariableControl(CydevioVariable kv) {
        bool ro = !(kv.Attributes.Access.UserWrite || kv.Attributes.Access.ServiceWrite);
        VariableControl vc = null;
        // In direct mode every control is read-only and starts with the placeholder. Writable
        // variables are edited through a separate dialog instead of in place.
        if (House.HouseConnection._directMode) {
            vc = new VariableControl(kv, receivingText);
            vc.Readonly = true;
            SetBgColor(vc, false);
            if (!ro) {
                // Turns the displayed text back into a raw value on a fresh copy. Enums go from
                // localized text to name to value, and bools go through GetBoolEnumValue and then
                // to "1" or "0". convert relies on bool.Parse, so its input must be "True" or
                // "False" in any case.
                Action edit = delegate() {
                    string vs = vc.Text;
                    Func<string, string> convert = (boolstr => (bool.Parse(boolstr) ? "1" : "0"));
                    CydevioVariable kvl = new CydevioVariable(kv, kv.Parent);
                    if (kvl.ValueType.IsEnum)
                        kvl.RuntimeValue = BravoRix.GetEnumValue(kvl.ValueType, BravoRix.GetEnumName(kvl.ValueType, vs));
                    else if (kvl.ValueType.BaseType == "bool")
                        kvl.RuntimeValue = convert(BravoRix.GetBoolEnumValue(vs));
                    else
                        kvl.RuntimeValue = vs;

                    VariableDialog dialog = new VariableDialog(kvl);
                    // Puts the dialog 30 px up and left of the cursor, kept at least 5 px inside
                    // the form's left and top edges and 10 px inside its right and bottom edges.
                    // Example: Left 100, Width 600, dialog 300, cursor X 650 gives
                    // min(max(620,105),390) = 390.
                    dialog.Left = Math.Min(Math.Max(Cursor.Position.X - 30, this.Left+5), this.Left + this.Width - dialog.Width-10);
                    dialog.Top = Math.Min(Math.Max(Cursor.Position.Y - 30, this.Top+5), this.Top + this.Height - dialog.Height-10);
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        string toSend = dialog.Variable.RuntimeValue;
                        if (dialog.Variable.ValueType.BaseType == "bool")
                            toSend = convert(toSend);
                        Cursor.Current = Cursors.WaitCursor;
                        string errmsg;
                        // Sent synchronously on the UI thread under a wait cursor. A failure shows
                        // a warning box with the returned error text.
                        if (!House.HouseConnection.SetVariableNoThread(kvl.FullName, toSend, out errmsg))
                            MessageBox.Show("Nepodařilo se nastavit proměnnou!" + Environment.NewLine + errmsg, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor.Current = Cursors.Default;
                        // "..." stays until the next poll replaces it. Because it differs from the
                        // polled value and is not the placeholder, the control is then painted as
                        // changed.
                        vc.Text = "...";
                    }
                };
                vc.MasterControlForGotFocus.MouseDown += (o, e) => edit();
            }
            // Requires variables get a link that opens the dialog of the component named by Value.
            // strinfo cuts texts longer than len to len-2 characters plus "..". Example: 30
            // characters with len 24 become 22 characters and "..".
            if (kv.Attributes.Requires != "") {
                Func<string, int, string> strinfo = delegate(string s, int len) {
                    return (s.Length > len ? s.Substring(0, len-2) + ".." : s);
                };
                vc.SetAddress(strinfo(kv.Value, 24), () => MainForm.Instance.ShowComponentDialog(kv.Value), false);
            }
        }
        else if (kv.RuntimeValue == null) {
            vc = new VariableControl(kv, "ERROR 101");
            vc.Readonly = ro;
        }
        else if (kv.Name == "_Name" || kv.Attributes.Requires != "") {
            vc = new VariableControl(kv, kv.RuntimeValue);
            vc.Readonly = true;
        }
        else if (kv.ValueType.IsEnum) {
            vc = new VariableControl(kv, BravoRix.GetEnumInfoByValue(kv.ValueType.Name, kv.RuntimeValue), BravoRix.ListEnumInfos(kv.ValueType.Name).ToArray());
            vc.Readonly = ro;
        }
        else if (kv.ValueType.BaseType == "bool") {
            vc = new VariableControl(kv, BravoRix.GetBoolLocalizedName(ObdeNia.ToolFunc.StringToBool(kv.RuntimeValue)), BravoRix.ListBoolInfos());
            vc.Readonly = ro;
        }
        else if (kv.ValueType.Name == "CalendarIndex") {
            // Int32.Parse throws when the runtime value is not an integer. The control shows the
            // calendar's name, which StoreValue later maps back to an index.
            var value = ObdeNia.CalendarLibrary.Instance.GetCalendar(Int32.Parse(kv.RuntimeValue));
            vc = new VariableControl(kv, value.Name);
            vc.Readonly = true;
            vc.ShowInternalInfo = false;
            vc.AddButton("...", this.CalendarsButtonClicked);
        }
        else {
            vc = new VariableControl(kv, kv.RuntimeValue);
            vc.Readonly = ro;
        }

        // Runs for every branch, direct mode included. A value the formatter rejects gets a
        // yellow-on-red label.
        ObdeNia.RuntimeValueFormater valueFormater = new ObdeNia.RuntimeValueFormater(kv);
        if (!valueFormater.IsValidValue()) {
            vc.LabelForeColor = Color.Yellow;
            vc.LabelBackColor = Color.Red;
        }
        if (!string.IsNullOrEmpty(kv.Attributes.History)) {
            vc.AddButton(" G ", GraphButtonClicked);
        }
        return vc;
    }
    
    /// <summary>
    /// Builds the read-only factory controls from design values (Value, not RuntimeValue). Font,
    /// text and image types get buttons that open viewers, and color types paint the background.
    /// Enum and bool types are replaced by choice controls showing localized text, while the
    /// "variable" base type stays plain.
    /// </summary>
    private VariableControl PrepareVariableControlF(CydevioVariable vb) {
        VariableControl vc = new VariableControl(vb, vb.Value);
        if (vb.Name == "_Name") {
        }
        else if (vb.Attributes.Requires != "")
            vc.SetAddress(vb.Value, () => MainForm.Instance.ShowComponentDialog(vb.Value), true);
        else {
            switch (vb.ValueType.Name) {
                case "font":
                    vc.AddButton(new EventHandler(TextFontButtonClicked));
                    break;
                case "color":
                    vc.BackColor = ColorLibrary.Instance.GetColor(vb.Value);
                    break;
                case "text":
                    vc.AddButton(new EventHandler(TextEditButtonClicked));
                    break;
                case "image":
                    vc.AddButton(new EventHandler(ImageLoadButtonClicked));
                    break;
                default:
                    if (vb.ValueType.BaseType == "variable") { }
                    else if (vb.ValueType.IsEnum) vc = new VariableControl(vb, BravoRix.GetEnumInfo(vb.ValueType.Name, vb.Value), BravoRix.ListEnumInfos(vb.ValueType.Name).ToArray());
                    else if (vb.ValueType.BaseType == "bool") vc = new VariableControl(vb, BravoRix.GetBoolLocalizedName(ObdeNia.ToolFunc.StringToBool(vb.Value)), BravoRix.ListBoolInfos());
                    break;
            }
        }
        vc.Readonly = true;
        return vc;
    }

    private void TextFontButtonClicked(object sender, EventArgs e) {
        // Each button handler reaches its VariableControl as the button's Parent, so AddButton
        // must place the button directly inside it.
        Button button = (Button) sender;
        VariableControl vc = (VariableControl) button.Parent;
        TextFontDialog dialog = new TextFontDialog(vc.Text);
        dialog.ReadOnly = true;
        dialog.ShowDialog();
    }

    private void TextEditButtonClicked(object sender, EventArgs e) {
        Button button = (Button) sender;
        VariableControl vc = (VariableControl) button.Parent;
        TextEditDialog dialog = new TextEditDialog(vc.Text);
        dialog.ReadOnly = true;
        dialog.ShowDialog();
    }

    private void ImageLoadButtonClicked(object sender, EventArgs e) {
        Button button = (Button) sender;
        VariableControl vc = (VariableControl) button.Parent;
        // The image library dialog is opened read-only, with the current text as the initially
        // selected image.
        ImageLibraryDialog dialog = new ImageLibraryDialog(null);
        dialog.ReadOnly = true;
        dialog.InitImage = vc.Text;
        dialog.ShowDialog();
    }

    /// <summary>
    /// Preselects the index of the calendar named by the current text, or none if no calendar has
    /// that name. A selection confirmed with OK writes the calendar's name back into the control.
    /// </summary>
    private void CalendarsButtonClicked(object sender, EventArgs e) {
        Button button = (Button)sender;
        VariableControl vc = (VariableControl)button.Parent;

        string name = vc.Variable.Name;
        var cal = ObdeNia.CalendarLibrary.Instance.GetCalendarByName(vc.Text);
        var calendarListDialog = new CalendarListDialog(true, (cal == null ? (int?)null : ObdeNia.CalendarLibrary.Instance.GetIndex(cal)));
        if (calendarListDialog.ShowDialog() == DialogResult.OK) {
            if (calendarListDialog.SelectedItem != null) {
                vc.Text = calendarListDialog.SelectedItem.Name;
            }
        }
    }

    /// <summary>
    /// Opens a modeless graph of the variable's short history, so the component dialog stays
    /// usable.
    /// </summary>
    private void GraphButtonClicked(object sender, EventArgs e) {
        Button button = (Button) sender;
        VariableControl vc = (VariableControl) button.Parent;
        GraphDialog dialog = new GraphDialog(this.House, vc.Variable);
        dialog.ShortHistory = true;
        dialog.Show();
    }

    /// <summary>
    /// Walks the variables table in control order; factory controls are never stored. The first
    /// failure paints its control pink, focuses it, reports the variable name and message, and ends
    /// the loop. An empty multi-choice control fails with "must be set", and date-time controls are
    /// stored as seconds.
    /// </summary>
    private bool StoreVariables() {
        bool ok = true;
        string vname = "";
        string msg = "";
        foreach (object c in this.variablesTable.Controls) {
            if (c.GetType().Name == "VariableControl") {
                VariableControl vc = (VariableControl) c;
                if (vc.Variable != null) {
                    vname = vc.Variable.Name;
                    if (vc.Type == VariableControl.ControlType.MultiChoise && String.IsNullOrEmpty(vc.Text)) {
                        msg = Loc.W("errMsgMustBeSet");
                        ok = false;
                    }
                    else if (vc.Type == VariableControl.ControlType.DateTime) {
                        ok = StoreValue(vname, ObdeNia.ToolFunc.DateTimeToSeconds(vc.DateTime).ToString(), out msg);
                    }
                    else {
                        ok = StoreValue(vname, vc.Text, out msg);
                    }
                    if (!ok) {
                        vc.BackColor = Color.Pink;
                        vc.Focus();
                    }
                }
            }
            if (!ok) {
                MessageBox.Show(Loc.W("errMsgIlegalValue") + " ' " + vname + " '" + Environment.NewLine + msg, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                break;
            }
        }
        return ok;
    }

    /// <summary>
    /// Variables that neither user nor service may write are skipped and count as success. Enum
    /// text is turned into a name and then a raw value. Plain bools store GetBoolEnumValue of the
    /// text, and enum or Requires bools store the raw value. Calendar names become library indexes.
    /// Numeric types without Requires are checked by CheckNumberType, and string or keystring types
    /// by CheckStringType. Any other type returns false with the unknown-type message.
    /// </summary>
    private bool StoreValue(string name, string stval, out string message) {
        bool ok = false;
        message = "";
        CydevioVariable v = Variables[name];
        if (v.Attributes.Access.UserWrite || v.Attributes.Access.ServiceWrite) {
            message = Loc.W("errMsgUnknownType");

            string rawval = stval;
            if (v.ValueType.IsEnum) {
                stval = BravoRix.GetEnumName(v.ValueType, stval);
                rawval = BravoRix.GetEnumValue(v.ValueType, stval);
            }
            if (v.ValueType.BaseType == "bool") {
                if (!v.ValueType.IsEnum && v.Attributes.Requires == "") v.RuntimeValue = BravoRix.GetBoolEnumValue(stval);
                else v.RuntimeValue = rawval;
                ok = true;
            }
            else if (v.ValueType.Name == "CalendarIndex") {
                ObdeNia.Calendar.WeekCalendar c = ObdeNia.CalendarLibrary.Instance.GetCalendarByName(stval);
                if (c != null) {
                    v.RuntimeValue = ObdeNia.CalendarLibrary.Instance.GetIndex(c).ToString();
                    ok = true;
                }
                else
                    ok = false;
            }
            else if (BravoRix.IsNumeric(v.ValueType) && v.Attributes.Requires == "") {
                if (BravoRix.CheckNumberType(rawval, v.ValueType, true, out message)) {
                    v.RuntimeValue = rawval;
                    ok = true;
                }
                else
                    ok = false;
            }
            else if (v.ValueType.BaseType == "string" || v.ValueType.BaseType == "keystring") {
                if (BravoRix.CheckStringType(rawval, v.ValueType, out message)) {
                    v.RuntimeValue = rawval;
                    ok = true;
                }
                else
                    ok = false;
            }

            return ok;
        }
        else
            return true;
    }

    /// <summary>
    /// On failure the form stays open for correction. On success the copies replace the component's
    /// variables, IsConsistent is set, and setting DialogResult closes the modal dialog.
    /// </summary>
    void btnOK_Click(object sender, EventArgs e) {
        if (this.StoreVariables()) {
            this.EdComponent.Variables = Variables;
            this.EdComponent.Base.IsConsistent = true;
            this.DialogResult = DialogResult.OK;
        }
    }
    

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        // Disposes the designer container, then lets the base Form dispose the child controls.
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageVariables = new System.Windows.Forms.TabPage();
        this.variablesTable = new System.Windows.Forms.TableLayoutPanel();
        this.tabPageFactory = new System.Windows.Forms.TabPage();
        this.variablesTableF = new System.Windows.Forms.TableLayoutPanel();
        this.tabPageProviders = new System.Windows.Forms.TabPage();
        this.listViewProviders = new System.Windows.Forms.ListView();
        this.columnProviderName = new System.Windows.Forms.ColumnHeader();
        this.columnProviderType = new System.Windows.Forms.ColumnHeader();
        this.columnProviderIO = new System.Windows.Forms.ColumnHeader();
        this.columnProviderRegister = new System.Windows.Forms.ColumnHeader();
        this.columnProviderInfo = new System.Windows.Forms.ColumnHeader();
        this.tabPageInformations = new System.Windows.Forms.TabPage();
        this.listViewInformations = new System.Windows.Forms.ListView();
        this.columnInfoName = new System.Windows.Forms.ColumnHeader();
        this.columnInfoValue = new System.Windows.Forms.ColumnHeader();
        this.txtDescription = new System.Windows.Forms.TextBox();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.splitContainer2 = new System.Windows.Forms.SplitContainer();
        this.txtLongInfo = new System.Windows.Forms.TextBox();
        this.tabControl.SuspendLayout();
        this.tabPageVariables.SuspendLayout();
        this.tabPageFactory.SuspendLayout();
        this.tabPageProviders.SuspendLayout();
        this.tabPageInformations.SuspendLayout();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.splitContainer2.Panel1.SuspendLayout();
        this.splitContainer2.Panel2.SuspendLayout();
        this.splitContainer2.SuspendLayout();
        this.SuspendLayout();
        //
        // tabControl
        //
        this.tabControl.Controls.Add(this.tabPageVariables);
        this.tabControl.Controls.Add(this.tabPageFactory);
        this.tabControl.Controls.Add(this.tabPageProviders);
        this.tabControl.Controls.Add(this.tabPageInformations);
        this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(569, 388);
        this.tabControl.TabIndex = 0;
        //
        // tabPageVariables
        //
        this.tabPageVariables.Controls.Add(this.variablesTable);
        this.tabPageVariables.Location = new System.Drawing.Point(4, 22);
        this.tabPageVariables.Name = "tabPageVariables";
        this.tabPageVariables.Size = new System.Drawing.Size(561, 362);
        this.tabPageVariables.TabIndex = 0;
        this.tabPageVariables.Text = "tabPageVariables";
        this.tabPageVariables.UseVisualStyleBackColor = true;
        //
        // variablesTable
        //
        this.variablesTable.AutoScroll = true;
        this.variablesTable.AutoSize = true;
        this.variablesTable.BackColor = System.Drawing.SystemColors.Control;
        this.variablesTable.ColumnCount = 1;
        this.variablesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.variablesTable.Dock = System.Windows.Forms.DockStyle.Fill;
        this.variablesTable.Location = new System.Drawing.Point(0, 0);
        this.variablesTable.Name = "variablesTable";
        this.variablesTable.RowCount = 1;
        this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.variablesTable.Size = new System.Drawing.Size(561, 362);
        this.variablesTable.TabIndex = 0;
        //
        // tabPageFactory
        //
        this.tabPageFactory.Controls.Add(this.variablesTableF);
        this.tabPageFactory.Location = new System.Drawing.Point(4, 22);
        this.tabPageFactory.Name = "tabPageFactory";
        this.tabPageFactory.Size = new System.Drawing.Size(561, 362);
        this.tabPageFactory.TabIndex = 6;
        this.tabPageFactory.Text = "tabPageFactory";
        this.tabPageFactory.UseVisualStyleBackColor = true;
        //
        // variablesTableF
        //
        this.variablesTableF.AutoScroll = true;
        this.variablesTableF.BackColor = System.Drawing.SystemColors.Control;
        this.variablesTableF.ColumnCount = 1;
        this.variablesTableF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.variablesTableF.Dock = System.Windows.Forms.DockStyle.Fill;
        this.variablesTableF.Location = new System.Drawing.Point(0, 0);
        this.variablesTableF.Name = "variablesTableF";
        this.variablesTableF.RowCount = 1;
        this.variablesTableF.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.variablesTableF.Size = new System.Drawing.Size(561, 362);
        this.variablesTableF.TabIndex = 0;
        //
        // tabPageProviders
        //
        this.tabPageProviders.Controls.Add(this.listViewProviders);
        this.tabPageProviders.Location = new System.Drawing.Point(4, 22);
        this.tabPageProviders.Name = "tabPageProviders";
        this.tabPageProviders.Size = new System.Drawing.Size(561, 362);
        this.tabPageProviders.TabIndex = 2;
        this.tabPageProviders.Text = "tabPageProviders";
        this.tabPageProviders.UseVisualStyleBackColor = true;
        //
        // listViewProviders
        //
        this.listViewProviders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnProviderName,
                this.columnProviderType,
                this.columnProviderIO,
                this.columnProviderRegister,
                this.columnProviderInfo,
                this.columnHeader1});
        this.listViewProviders.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewProviders.FullRowSelect = true;
        this.listViewProviders.GridLines = true;
        this.listViewProviders.Location = new System.Drawing.Point(0, 0);
        this.listViewProviders.Name = "listViewProviders";
        this.listViewProviders.Size = new System.Drawing.Size(561, 362);
        this.listViewProviders.TabIndex = 0;
        this.listViewProviders.UseCompatibleStateImageBehavior = false;
        this.listViewProviders.View = System.Windows.Forms.View.Details;
        //
        // columnProviderName
        //
        this.columnProviderName.Text = "txtName";
        this.columnProviderName.Width = 90;
        //
        // columnProviderType
        //
        this.columnProviderType.Text = "txtType";
        this.columnProviderType.Width = 80;
        //
        // columnProviderIO
        //
        this.columnProviderIO.Text = "txtProvides";
        //
        // columnProviderRegister
        //
        this.columnProviderRegister.Text = "txtOffset";
        this.columnProviderRegister.Width = 55;
        //
        // columnProviderInfo
        //
        this.columnProviderInfo.Text = "txtInfo";
        this.columnProviderInfo.Width = 120;
        //
        // tabPageInformations
        //
        this.tabPageInformations.Controls.Add(this.listViewInformations);
        this.tabPageInformations.Location = new System.Drawing.Point(4, 22);
        this.tabPageInformations.Name = "tabPageInformations";
        this.tabPageInformations.Size = new System.Drawing.Size(561, 362);
        this.tabPageInformations.TabIndex = 3;
        this.tabPageInformations.Text = "tabPageInformations";
        this.tabPageInformations.UseVisualStyleBackColor = true;
        //
        // listViewInformations
        //
        this.listViewInformations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnInfoName,
                this.columnInfoValue});
        this.listViewInformations.Dock = System.Windows.Forms.DockStyle.Fill;
        this.listViewInformations.FullRowSelect = true;
        this.listViewInformations.GridLines = true;
        this.listViewInformations.Location = new System.Drawing.Point(0, 0);
        this.listViewInformations.Name = "listViewInformations";
        this.listViewInformations.Size = new System.Drawing.Size(561, 362);
        this.listViewInformations.TabIndex = 1;
        this.listViewInformations.UseCompatibleStateImageBehavior = false;
        this.listViewInformations.View = System.Windows.Forms.View.Details;
        //
        // columnInfoName
        //
        this.columnInfoName.Text = "txtName";
        this.columnInfoName.Width = 145;
        //
        // columnInfoValue
        //
        this.columnInfoValue.Text = "txtValue";
        this.columnInfoValue.Width = 200;
        //
        // txtDescription
        //
        this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtDescription.Location = new System.Drawing.Point(0, 0);
        this.txtDescription.Multiline = true;
        this.txtDescription.Name = "txtDescription";
        this.txtDescription.ReadOnly = true;
        this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtDescription.Size = new System.Drawing.Size(286, 37);
        this.txtDescription.TabIndex = 0;
        //
        // btnOK
        //
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnOK.Location = new System.Drawing.Point(415, 437);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 1;
        this.btnOK.Text = "btnOK";
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        //
        // btnCancel
        //
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnCancel.Location = new System.Drawing.Point(496, 437);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "btnCancel";
        //
        // splitContainer1
        //
        this.splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
        this.splitContainer1.Location = new System.Drawing.Point(4, 2);
        this.splitContainer1.Name = "splitContainer1";
        this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.splitContainer1.Panel1.Controls.Add(this.tabControl);
        this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
        this.splitContainer1.Size = new System.Drawing.Size(569, 429);
        this.splitContainer1.SplitterDistance = 388;
        this.splitContainer1.TabIndex = 3;
        //
        // columnHeader1
        //
        this.columnHeader1.Text = "Připojeno";
        this.columnHeader1.Width = 132;
        //
        // splitContainer2
        //
        this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer2.Location = new System.Drawing.Point(0, 0);
        this.splitContainer2.Name = "splitContainer2";
        //
        // splitContainer2.Panel1
        //
        this.splitContainer2.Panel1.Controls.Add(this.txtDescription);
        //
        // splitContainer2.Panel2
        //
        this.splitContainer2.Panel2.Controls.Add(this.txtLongInfo);
        this.splitContainer2.Size = new System.Drawing.Size(569, 37);
        this.splitContainer2.SplitterDistance = 286;
        this.splitContainer2.TabIndex = 0;
        //
        // txtLongInfo
        //
        this.txtLongInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtLongInfo.Location = new System.Drawing.Point(0, 0);
        this.txtLongInfo.Multiline = true;
        this.txtLongInfo.Name = "txtLongInfo";
        this.txtLongInfo.ReadOnly = true;
        this.txtLongInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtLongInfo.Size = new System.Drawing.Size(279, 37);
        this.txtLongInfo.TabIndex = 4;
        //
        // ComponentDialogAs
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(576, 467);
        this.Controls.Add(this.splitContainer1);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ComponentDialogAs";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ComponentDialogAs";
        this.tabControl.ResumeLayout(false);
        this.tabPageVariables.ResumeLayout(false);
        this.tabPageVariables.PerformLayout();
        this.tabPageFactory.ResumeLayout(false);
        this.tabPageProviders.ResumeLayout(false);
        this.tabPageInformations.ResumeLayout(false);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.ResumeLayout(false);
        this.splitContainer2.Panel1.ResumeLayout(false);
        this.splitContainer2.Panel1.PerformLayout();
        this.splitContainer2.Panel2.ResumeLayout(false);
        this.splitContainer2.Panel2.PerformLayout();
        this.splitContainer2.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
}

/*
 * Lets the user pick a house, loads its solution, draws the active level on a scrollable canvas,
 * and keeps the level's variable values in step with the house over a DirectHouseConnection.
 * Control runs from Shown to ShowHouseList, then OpenHouse, then the session-initialized handler,
 * then OpenSolution, and then a first full variable read. After that, every reply re-arms a
 * one-shot timer that asks only for changes, so polling repeats until the solution is closed.
 * Writes go out through SetActionVariableValue or SendVariableList. Each subscribes a reply
 * handler that unsubscribes itself, shows the progress control, and relies on HideProgressControl
 * afterwards. The handlers share the house, solution, activeRole, progressControl and
 * pendingVariable fields.
 */
using CydevioAsistent.Net;
using ObdeNia;
using ObdeNia.Calendar;
using ObdeNia.Solution;
using ObdeNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using ObdeNia.ErroLogger;
using System.Runtime.CompilerServices;

namespace CydevioAsistent {

  public partial class MainForm : Form {

	/// <summary>
	/// Poll delay in milliseconds. Because the timer has AutoReset off and is only created after a
	/// reply is handled, the next change query starts 2000 ms after the previous reply, not on a
	/// fixed clock.
	/// </summary>
	public const int SERVER_TIMER_ms = 2000;
	/// <summary>
	/// Period handed to AnimationThread in OpenSolution; each OnAnimation tick calls CanvasRepaint.
	/// </summary>
	public const int ANIM_TIMER = 250;

	/// <summary>
	/// Set in the constructor, so Instance returns the most recently constructed MainForm.
	/// </summary>
	private static MainForm _instance = null;

	/// <summary>
	/// Modeless component dialogs opened in direct mode, keyed by component Name. A second request
	/// for the same name focuses the existing window, and each entry removes itself on FormClosed.
	/// </summary>
	private Dictionary<string, ComponentDialogAs> openedComponents = new Dictionary<String, ComponentDialogAs>();

	/// <summary>
	/// Becomes true only right after a solution opens and is cleared after every variable-list
	/// reply, so only a failure of the first full read is shown; failures during later polling stay
	/// silent.
	/// </summary>
	private bool allowShowError = false;

	/// <summary>
	/// Replaced by a new instance on every ShowProgressControl call; HideProgressControl reads it,
	/// so it must have been created before any hide.
	/// </summary>
	private ProgressControl  progressControl;

	/// <summary>
	/// Component from the last left click; the component context-menu handlers act on it.
	/// </summary>
	public CydevioComponent componentUnderContext;
	/// <summary>
	/// Stays false from OpenSolution until the first successful variable list, and canvas clicks
	/// are ignored while it is false.
	/// </summary>
	public bool AllowEdit;
	public CydevioHouse house;
	public CydevioSolution solution;

	/// <summary>
	/// Controls which levels and items the solution shows; OpenSolution resets it to User.
	/// </summary>
	public AccessRole activeRole;

	/// <summary>
	/// Copy made by SetActionVariableValue; its RuntimeValue is written to the solution variable
	/// only after the house confirms the value.
	/// </summary>
	private CydevioVariable pendingVariable;
	private AnimationThread animationThread;
	private GroupListDialog groupListDialog;

	/// <summary>
	/// One-shot poll timer, created anew for every variable-list reply.
	/// </summary>
	private System.Timers.Timer timer = null;

	/// <summary>
	/// Calendar entries sent by the last UpdateCalendars call; the calendar reply handler compares
	/// the echoed values against them.
	/// </summary>
	private Dictionary<String, String> lastCalendarDataSent = null;

	public static MainForm Instance {
	  get { return _instance; }
	}

	/// <summary>
	/// InitializeComponent must run before LocalizeMe, because localization walks the items it
	/// creates. The house list waits for Shown, so it opens over a visible main window.
	/// </summary>
	public MainForm()
	{
		ErrorLog errorlog = new ErrorLog();

		_instance = this;
		this.InitializeComponent();
		MouseWheel += this.mainForm_MouseWheel;

		// Paired with TempFileSystem.Free in FormClosing, which runs only when Root is set.
		TempFileSystem.Init();

		LocalizeMe();
	  
		Shown+= (o,e) => ShowHouseList();
	}

	/// <summary>
	/// Localizes the form, the toolbar and both context menus; UpdateComponentMenu later overrides
	/// the value-setting caption per component.
	/// </summary>
	private void LocalizeMe() {
	  Loc.LocalizeForm(this);
	  Loc.LocalizeToolStrip(toolStripMain.Items);
	  Loc.LocalizeMenuStrip(canvasContextMenu.Items);
	  Loc.LocalizeMenuStrip(componentContextMenu.Items);


	}

	#region Event Handlers ...

	/// <summary>
	/// Restores the saved window geometry before the first UpdateUI, which sets the title and
	/// disables the toolbar while no solution is open.
	/// </summary>
	private void MainForm_Load(object sender, EventArgs e) {
	  LoadWorkspaceSettings();
	  UpdateUI();
	}

	/// <summary>
	/// The exit question is skipped on a Windows shutdown. On a cancelled close the Exit button is
	/// enabled again, since CloseApplication disabled it. Closing the solution stops the poll
	/// timer, closes component dialogs and disposes the animation thread before temporary files are
	/// freed.
	/// </summary>
	private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
	  if (e.CloseReason != CloseReason.WindowsShutDown)
		if (AskForExit() == DialogResult.No) {
		  e.Cancel = true;
		  btnExit.Enabled = true;
		  return;
		}

	  this.SaveWorkspaceSettings();
	  this.CloseSolution();
	  if (!string.IsNullOrEmpty(TempFileSystem.Root))
		TempFileSystem.Free();

	  if (progressControl != null) {
		progressControl.Animate = false;
		progressControl.Dispose();
		Application.DoEvents();
	  }
	}

	/// <summary>
	/// Wired to both Resize and SizeChanged in the designer, so it can run twice for one size
	/// change.
	/// </summary>
	private void MainForm_Resize(object sender, EventArgs e) {
	   UpdateUI();
	}

	/// <summary>
	/// Only Ctrl alone turns the wheel into zoom, passing e so the zoom anchors at the pointer. Any
	/// other modifier state scrolls by the zoom-scaled delta, negated.
	/// </summary>
	private void mainForm_MouseWheel(object sender, MouseEventArgs e) {
	  if (Control.ModifierKeys == Keys.Control) {
		if (e.Delta < 0) ZoomOut(e);
		if (e.Delta > 0) ZoomIn(e);
	  } else {
		mainCanvas.ScrollVertically(-Zoom.Instance.Calc(e.Delta));
	  }
	}

	/// <summary>
	/// Ctrl+Alt+Home switches to the Service role and Ctrl+Alt+End back to User. KeyPreview is on,
	/// so the form sees these keys before the focused child control does.
	/// </summary>
	private void MainForm_KeyDown(object sender, KeyEventArgs e) {
	  if (e.KeyCode == Keys.Home && e.Alt && e.Control) { 
		this.SwitchRole(AccessRole.Service);
	  }
	  if (e.KeyCode == Keys.End && e.Alt && e.Control) {
		this.SwitchRole(AccessRole.User);
	  }
	}
	
	/// <summary>
	/// Draws nothing until a solution is open. The background colour is re-read from the active
	/// level on every paint, so a level change takes effect on the next repaint.
	/// </summary>
	private void mainCanvas_CanvasPaint(object sender, PaintEventArgs e) {
	  if (solution != null) {
		mainCanvas.Canvas.BackColor = solution.ActiveLevel.BgColor;
		solution.ActiveLevel.Draw(e.Graphics, activeRole);
	  }
	}

	/// <summary>
	/// The cursor position is taken in unzoomed level coordinates, so hit testing in ComponentClick
	/// matches the level's own geometry.
	/// </summary>
	private void mainCanvas_CanvasMouseDown(object sender, MouseEventArgs e) {
	  if (!AllowEdit)
		return;

	  Point Cur = PositionOnCanvas();

	  if (e.Button == MouseButtons.Left)
		ComponentClick(Cur);
	  else if (e.Button == MouseButtons.Right) {
		ShowCanvasContextMenu(Cur);
	  }
	  UpdateUI();
	}

	/// <summary>
	/// Marks the level currently shown as the house's startup level, which is saved at once.
	/// </summary>
	private void mnStartupLevel_Click(object sender, EventArgs e) {
	  this.SetStartupLevel(solution.ActiveLevel.Name);
	}

	private void mnValueSetting_Click(object sender, EventArgs e) {
	  ShowWidgetVariableDialog(componentUnderContext);
	}

	private void mnShowGraph_Click(object sender, EventArgs e)
	{
	  ShowGraphDialog(componentUnderContext);
	}

	private void mnServiceSetting_Click(object sender, EventArgs e) {
	  ShowComponentDialog(componentUnderContext);
	}

	/// <summary>
	/// Each level item's Text is the level name set in UpdateLevelMenu, and that name is used as
	/// the lookup key.
	/// </summary>
	private void menuLevelItem_Click(object sender, EventArgs e) {
	  var menuItem = (ToolStripMenuItem)sender;
	  this.SelectLevel(menuItem.Text);
	}

	/// <summary>
	/// Tag carries the GraphGroup stored by UpdateGroupMenu. If the component's _Variable name is
	/// not in the solution, a new string-typed variable is added to the group in its place.
	/// </summary>
	private void menuGroupItem_Click(object sender, EventArgs e)
	{
		var menuItem = sender as ToolStripMenuItem;
		var g = (GraphGroup)(menuItem.Tag);
		if (g != null) {
			CydevioVariable v = solution.GetVariable(componentUnderContext.GetVariable("_Variable").Value) ?? new CydevioVariable() { ValueType = new BravoRix("string") };
			house.AddVariableToGroup(g, v);
		}
	}



	#endregion


	#region Handle Operations ...

	/// <summary>
	/// Routes each toolbar button to its operation; zoom buttons pass no mouse event, so zooming
	/// centres on the view.
	/// </summary>
	private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
	  if (e.ClickedItem == btnHouseList)
		ShowHouseList();
	  else if (e.ClickedItem == btnPreviousLevel)
		NavigateLevel(NavigationDirection.Previous);
	  else if (e.ClickedItem == btnNextLevel)
		NavigateLevel(NavigationDirection.Next);
	  else if (e.ClickedItem == btnCalendars)
		this.ShowCalendarList();
	  else if (e.ClickedItem == btnGraphGroups)
		this.ShowGraphGroups();
	  else if (e.ClickedItem == btnZoomIn)
		this.ZoomIn(null);
	  else if (e.ClickedItem == btnZoom)
		this.ZoomOriginal();
	  else if (e.ClickedItem == btnZoomOut)
		this.ZoomOut(null);
	  else if (e.ClickedItem == btnSettings)
		this.ShowSettingsDialog();
	  else if (e.ClickedItem == btnExit)
		this.CloseApplication();
	}


	/// <summary>
	/// The house is taken and opened only on OK; the dialog is closed in both cases.
	/// </summary>
	private void ShowHouseList() {
	  HouseListDialog form = new HouseListDialog();
	  if (form.ShowDialog() == DialogResult.OK)  {
		house = form.House;
		this.OpenHouse();
	  }
	  form.Close();
	}

	/// <summary>
	/// After OK, the dirty calendars are pushed to the house.
	/// </summary>
	private void ShowCalendarList() {
	  CalendarListDialog form = new CalendarListDialog();
	  if ( form.ShowDialog()==DialogResult.OK) {
		this.UpdateCalendars();
	  }
	}

	/// <summary>
	/// Keeps one modeless group window, creating a new one only when none exists or the old one was
	/// disposed.
	/// </summary>
	private void ShowGraphGroups() {
		if (groupListDialog == null || groupListDialog.IsDisposed)
			groupListDialog = new GroupListDialog(house);
		groupListDialog.Show();
		groupListDialog.Activate();
	}

	private void ShowSettingsDialog() {
		SettingsDialog d = new SettingsDialog(solution, house);
		d.ShowDialog();
	}

	/// <summary>
	/// Does nothing for the same role or when no solution is open. Leaving Service mode closes the
	/// modeless component dialogs, and the confirmation box appears only after the UI is updated.
	/// </summary>
	private void SwitchRole(AccessRole mode) {
	  if (activeRole == mode || solution == null) return; 
	  activeRole = mode;

	  solution.SetViewable(activeRole);
	  house.HouseConnection.AccessRole = activeRole;
	  if (activeRole != AccessRole.Service) {
		CloseOpenedComponents();
	  }
	  this.UpdateUI();

	  if (activeRole == AccessRole.Service)
		MessageBox.Show(Loc.W("informationServiceModeEnabled"), Loc.W("txtWarning"), MessageBoxButtons.OK);
	   else
		MessageBox.Show(Loc.W("informationServiceModeDisabled"), Loc.W("txtMessage"), MessageBoxButtons.OK);
	}

	/// <summary>
	/// The flag tells the solution whether service-only levels take part in stepping; the level
	/// menu is rebuilt so its check mark follows.
	/// </summary>
	private void NavigateLevel(NavigationDirection direct) {
	  if (direct == NavigationDirection.Previous) solution.PreviousLevel(activeRole == AccessRole.Service);
	  if (direct == NavigationDirection.Next) solution.NextLevel(activeRole == AccessRole.Service);

	  this.UpdateLevelMenu();
	  this.UpdateUI();
	  this.CanvasRepaint();
	}


	/// <summary>
	/// Same refresh sequence as NavigateLevel, but jumps straight to the named level.
	/// </summary>
	private void SelectLevel(string layname) {
	  solution.SetActiveLevel(layname);
	  this.UpdateLevelMenu();
	  this.UpdateUI();
	  this.CanvasRepaint();
	}


	/// <summary>
	/// Written to the house and saved immediately; it is used by OpenSolution on the next load.
	/// </summary>
	private void SetStartupLevel(string layname) {
	  house.StartupLevel = layname;
	  house.Save();
	}

	/// <summary>
	/// A click on an empty area does nothing.
	/// </summary>
	private void ComponentClick(Point Cur) {
	  CydevioComponent c = solution.ActiveLevel.GetComponentAt(Cur);
	  if (c != null) this.ShowComponentMenu(c);
	}

	/// <summary>
	/// Picks an editor by the action variable's type or the component's base file. Every branch
	/// sends a copy (v2 or the dialog's variable) through SetActionVariableValue, so the solution's
	/// own value changes only after confirmation. If the action variable is not found, only a
	/// repaint happens.
	/// </summary>
	private void ShowWidgetVariableDialog(CydevioComponent kc) {
		Point cursorPosition = Cursor.Position;
		 
		// The cursor position is captured first and used later to place the standard dialog.
		CydevioVariable v = solution.GetVariable(kc.GetVariable("_ActionVariable").Value);
		if (v != null) {
			// restrictions for CalendarPicker component
			if (v.ValueType.Name == "CalendarIndex") {
				// The current runtime value is parsed as the preselected calendar index.
				CalendarListDialog form = new CalendarListDialog(true, Int32.Parse(v.RuntimeValue, NumberStyles.Number, Glob.NumberFormat));
				if (form.ShowDialog() == DialogResult.OK && form.SelectedItem != null) {
					CydevioVariable v2 = new CydevioVariable(v, v.Parent);
					v2.RuntimeValue = CalendarLibrary.Instance.GetIndex(form.SelectedItem).ToString();
					this.SetActionVariableValue(kc, v2);
				}
			} else if (kc.Base.FileName == "value_image.xml" && BravoRix.IsNumeric(v.ValueType)) {
				// restrictions for ValueImage component
				CydevioVariable cv;
				cv = kc.GetVariable("Image");
				// The picker is configured from the component's own Image, Width and Gap
				// variables.
				Image cvalue = ImageLibrary.Instance.GetImage(cv.RealValue);
				cv = kc.GetVariable("Width");
				int cwidth = Convert.ToInt32(cv.RealValue);
				cv = kc.GetVariable("Gap");
				int cgap = Convert.ToInt32(cv.RealValue);
				ImagePickerDialog form = new ImagePickerDialog(cvalue, cwidth, cgap);
				// A null runtime value leaves the picker's default selection unchanged.
				if (v.RuntimeValue != null)
					form.SelectedValue = int.Parse(v.RuntimeValue, NumberStyles.Number, Glob.NumberFormat);
				if (form.ShowDialog() == DialogResult.OK) {
					CydevioVariable v2 = new CydevioVariable(v, v.Parent);
					v2.RuntimeValue = form.SelectedValue.ToString();
					this.SetActionVariableValue(kc, v2);
				}
			} else if (kc.Base.FileName == "button.xml") {
				// no restrictions for Button component
				CydevioVariable kvStringValue = kc.GetVariable("SetValue");
				CydevioVariable v2 = new CydevioVariable(v, v.Parent);
				// A button sends its fixed SetValue text with no dialog.
				v2.RuntimeValue = kvStringValue.Value;
				this.SetActionVariableValue(kc, v2);
			} else {
				// standard case
				VariableDialog form = new VariableDialog(v);
				// Places the dialog 30 px up and left of the cursor, then pulls it back inside the
				// main window. Example: window Left 100, Width 800, dialog Width 300, cursor X 950
				// gives Left 920, which exceeds 600, so Left becomes 590.
				form.Left = cursorPosition.X - 30;
				form.Top = cursorPosition.Y - 30;
				if (form.Left < this.Left) form.Left = this.Left + 5;
				if (form.Left > this.Left + this.Width - form.Width) form.Left = this.Left + this.Width - form.Width - 10;
				if (form.Top < this.Top) form.Top = this.Top + 5;
				if (form.Top > this.Top + this.Height - form.Height) form.Top = this.Top + this.Height - form.Height - 10;
				if (form.ShowDialog()== DialogResult.OK) 
					this.SetActionVariableValue(kc, form.Variable); 
			}
		}
		this.CanvasRepaint();
	}

	/// <summary>
	/// Opens a new modeless graph window on every call; nothing happens if the _Variable name is
	/// not in the solution.
	/// </summary>
	private void ShowGraphDialog(CydevioComponent kc)
	{
		string graphVarName = kc.GetVariable("_Variable").Value;
		CydevioVariable v = solution.GetVariable(graphVarName);
		if (v != null) {
			GraphDialog graphDialog = new GraphDialog(house, v);
			graphDialog.Show();
		}
	}

	private void CloseOpenedComponents() {
	  // ToList takes a snapshot first, because each Close raises FormClosed, which removes the
	  // entry from the dictionary being iterated.
	  openedComponents.ToList().ForEach(p => p.Value.Close());
	}

	/// <summary>
	/// In direct mode the dialog is modeless and tracked per component. Otherwise the dialog is
	/// modal, and a copy of the component made beforehand lets the code send only variables whose
	/// runtime value changed, with null counted as empty and each keyed by FullName.
	/// </summary>
	private void ShowComponentDialog(CydevioComponent kc) {
		if (house.DirectMode) 
			if (openedComponents.ContainsKey(kc.Name)) {
				openedComponents[kc.Name].Focus();
			} else {
				var d = new ComponentDialogAs(kc, house);
				openedComponents.Add(kc.Name, d);
				d.FormClosed += (o, e) =>  openedComponents.Remove(kc.Name);
				d.Show(this);
			}
		else {
			var d = new CydevioComponent(kc);
			var form = new ComponentDialogAs(kc, house);
			if (form.ShowDialog() == DialogResult.OK) {
				Dictionary<string, string> dic = new Dictionary<string, string>();
				foreach (var key in kc.Variables.Keys) {
					CydevioVariable v1 = kc.Variables[key];
					CydevioVariable v2 = d.Variables[key];
					string a1 = v1.RuntimeValue ?? string.Empty;
					string a2 = v2.RuntimeValue ?? string.Empty;
					if (a1 != a2)
						dic.Add(v1.FullName, a1);
				}
				if (dic.Count > 0)
					this.SendVariableList(dic, houseConnection_OnVariableListProceed);
			}
		}
	}


	/// <summary>
	/// Accepts either a component name or a variable FullName, maps it to the owning component's
	/// name, and opens that component's dialog. Unknown names are ignored.
	/// </summary>
	public void ShowComponentDialog(string name)
	{

		// dictionary structure {uniqueName, componentName}
		// uniqueName can be Component name or Variable fullName
		Dictionary<string, string> str2ComponentName = new Dictionary<string, string>();

		var compoList = solution.Levels.SelectMany(l => l.Components).ToList();
		var allVariables = compoList.SelectMany(c => c.Variables.Values).ToList();
		compoList.ForEach(c => str2ComponentName.Add(c.Name, c.Name));
		allVariables.ForEach(v => str2ComponentName.Add(v.FullName, v.Parent.Name));

		if (str2ComponentName.ContainsKey(name)) {
		  this.ShowComponentDialog(solution.GetComponentByName(str2ComponentName[name]));
		}

	}

	/// <summary>
	/// Recomputes the menu for each click. Value setting needs a widget whose _ActionVariable
	/// resolves. Graph and group need a widget whose _Variable resolves and whose History attribute
	/// is not in NoHistoryTemplates. A button's Text replaces the value-setting caption, and the
	/// service item appears only in the Service role.
	/// </summary>
	private void ShowComponentMenu(CydevioComponent kc) {
	  mnValueSetting.Text = Loc.W(mnValueSetting.Name);
	  mnValueSetting.Enabled = false;
	  mnShowGraph.Enabled = false;
	  mnAddToGroup.Enabled = false;
	  bool bServiceFeature = false;
	  mnServiceSetting.Visible = bServiceFeature;

		// Value setting item
		if (kc.Properties.Class == ComponentClass.Widget && kc.ContainsVariable("_ActionVariable")
			 && solution.GetVariable(kc.GetVariable("_ActionVariable").Value) != null) {
		mnValueSetting.Enabled = true;
	  }

		// Show graph item
	  CydevioVariable cydevioVariable;
	  if (kc.Properties.Class == ComponentClass.Widget && kc.ContainsVariable("_Variable") && ( cydevioVariable = solution.GetVariable(kc.GetVariable("_Variable").Value))!= null && !Glob.NoHistoryTemplates.Contains(cydevioVariable.Attributes.History)) {
		mnShowGraph.Enabled = true;
		mnAddToGroup.Enabled = true;
	  }
		// change menu item text
		if (kc.Base.FileName == "button.xml" && kc.ContainsVariable("Text")) {
			CydevioVariable kvStringValue = kc.GetVariable("Text");
			if (!String.IsNullOrEmpty(kvStringValue.Value))
				mnValueSetting.Text = kvStringValue.Value;
		}

	  // Service item
	  if (activeRole == AccessRole.Service) {
		bServiceFeature = true;
		mnServiceSetting.Visible = bServiceFeature;
	  }

	  // Display context menu
	  this.componentUnderContext = kc;
	  // The menu opens only if some item applies; visibility then mirrors each item's enabled
	  // state.
	  if ((mnValueSetting.Enabled || mnShowGraph.Enabled) || bServiceFeature) {
		componentContextMenu.Show(mainCanvas.Canvas, Zoom.Instance.Calc(PositionOnCanvas()));
		mnValueSetting.Visible = mnValueSetting.Enabled;
		mnShowGraph.Visible = mnShowGraph.Enabled;
		mnAddToGroup.Visible = mnAddToGroup.Enabled;
	  }
	  // Set after the menu is shown: adding to a group also needs at least one graph group in the
	  // house.
	  mnAddToGroup.Enabled = house.GraphGroups.Count > 0;
	}

	/// <summary>
	/// The check mark on the startup-level item shows whether the active level is the saved startup
	/// level.
	/// </summary>
	private void ShowCanvasContextMenu(Point cur) {
	  mnStartupLevel.Checked = solution.ActiveLevel.Name == house.StartupLevel;
	  canvasContextMenu.Show(mainCanvas.Canvas, Zoom.Instance.Calc(cur));
	}

	/// <summary>
	/// Rebuilds the group submenu with one item per house group. It runs after loading and again
	/// whenever the house raises OnGroupUpdated.
	/// </summary>
	private void UpdateGroupMenu()
	{
		mnAddToGroup.DropDownItems.Clear();
		foreach (GraphGroup g in house.GraphGroups) {
			var item = new ToolStripMenuItem(g.Title, null, menuGroupItem_Click);
			item.Tag = g;
			mnAddToGroup.DropDownItems.Add(item);
		}
	}


	#endregion


	#region Connection ...

	/// <summary>
	/// The old solution is closed before a new connection replaces the house's connection. All
	/// handlers are attached before InitHouseSession, and the result arrives in
	/// houseConnection_OnHouseSessionInitialized.
	/// </summary>
	private void OpenHouse() {
	  statusBarStatus.Text = "Downloading Solution";
	  this.CloseSolution();
	  this.ShowProgressControl();
	  
	  house.HouseConnection = new DirectHouseConnection(this.house);

	  house.HouseConnection.OnStatusChanged += this.houseConnection_OnStatusChanged;

	  house.HouseConnection.ProgressControl = this.progressControl;
	  house.HouseConnection.StatusLabel = this.statusBarStatus;

	  house.HouseConnection.OnHouseSessionInitialized += this.houseConnection_OnHouseSessionInitialized;
	  house.HouseConnection.OnVariableListReceived += this.houseConnection_OnAllVariableListReceived;
	  house.HouseConnection.InitHouseSession();
	}

	private void houseConnection_OnStatusChanged(object sender, EventArgs e) {
	  // May be raised off the UI thread, so work is marshalled onto it; updates are ignored while
	  // no solution is open.
	  ToolFunc.InvokeIfRequired(this, () => {
		if (solution == null) return;
		var args = (StatusEventArgs)e;
		var details = new ConnectionDetails(args.ChangedStatus, args.Message);
		solution.ConnectionDetails = details;
		this.CanvasRepaint();
	  });
	}

	/// <summary>
	/// Handles one reply, then unsubscribes. On success it opens the solution, starts a full
	/// variable read (false means all variables, not only changes), loads house data for the
	/// solution, hooks group updates and fits the zoom. If opening fails, the solution is closed.
	/// </summary>
	private void houseConnection_OnHouseSessionInitialized(object sender, EventArgs e) {
	  house.HouseConnection.OnHouseSessionInitialized -= this.houseConnection_OnHouseSessionInitialized;
	  this.HideProgressControl();

	  var oe = (OperationEventArgs)e;
	  if (oe.OperationStatus == OperationStatus.Failed) { 
		ShowErrorFromEventArgs(oe);
	  } else {
		statusBarStatus.Text = "Opening Solution";
		Refresh();
		if ( OpenSolution()) {
			allowShowError = true;
			this.ReceiveAllVariables(false);
			house.FullLoad(solution);
			house.OnGroupUpdated += house_OnGroupUpdated;
			UpdateGroupMenu();
			AutoZoom();
		}
		else
			CloseSolution();
	  }
	  statusBarStatus.Text = "";
	}

	/// <summary>
	/// Nastavi vhodny zoom aby se fakt vsechno vesle na obrazovku
	/// </summary>
	private void AutoZoom()
	{
		// Example: canvas 1000x600 and level 2000x800 give zx 0.5 and zy 0.75; the smaller factor,
		// 0.5, is passed to ZoomToNearest so both dimensions fit.
		float zx = (float)mainCanvas.Width / (float)solution.ActiveLevel.Size.Width;
		float zy = (float)mainCanvas.Height / (float)solution.ActiveLevel.Size.Height;
		if (zy < zx)
			Zoom.Instance.ZoomToNearest(zy);
		else
			Zoom.Instance.ZoomToNearest(zx);
	}

	private void house_OnGroupUpdated(GraphGroup oldGroup, GraphGroup newGroup)
	{
		UpdateGroupMenu();
	}

	/// <summary>
	/// The caller's handler must unsubscribe itself, as both reply handlers here do; otherwise it
	/// would fire again on later replies.
	/// </summary>
	private void SendVariableList(Dictionary<string, string> list, DirectHouseConnection.OperationDelegate eventDelegate) {
	  this.ShowProgressControl();
	  house.HouseConnection.ProgressControl = this.progressControl;
	  house.HouseConnection.OnVariableListProceed += eventDelegate;
	  house.HouseConnection.SetMultipleVariables(list);
	}

	/// <summary>
	/// Each echoed value is compared with the local runtime value by type, and mismatching names
	/// are collected. All echoed values are applied through ParseVariableList anyway, and then the
	/// mismatches are listed one per line in a warning.
	/// </summary>
	private void houseConnection_OnVariableListProceed(object sender, EventArgs e) {
	  house.HouseConnection.OnVariableListProceed -= houseConnection_OnVariableListProceed;
	  var oe = (VariableListEventArgs)e;
	  List<string> missingVars = new List<string>();
	  foreach (string s in oe.ReceivedVariables.Keys) {
		CydevioVariable v = solution.GetVariable(s) ?? new CydevioVariable() { ValueType = new BravoRix("string") };
		bool result = ToolFunc.CompareValues(v.ValueType, v.RuntimeValue, oe.ReceivedVariables[s]);
		if (!result) {
		  missingVars.Add(s);
		}
	  }
	  this.HideProgressControl();
	  this.ParseVariableList(oe.ReceivedVariables);
	  if (missingVars.Count > 0) {
		String list="";
		foreach(var mm in missingVars)
		{
			list += "\n" + mm ;
		}

		MessageBox.Show(Loc.W("errMsgVariableWasNotSet") + " "+list, Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
	  }
	}

	//NOTE: cyclic call
	private void ReceiveAllVariables(object onlyChanges) {
	  var houseConnection =  house.HouseConnection;
	  if (houseConnection != null) houseConnection.GetVariablesList((bool)onlyChanges);
	}

	/// <summary>
	/// Each reply, failed or not, schedules exactly one new query, which keeps polling going.
	/// SynchronizingObject routes Elapsed to the UI thread. A successful reply also turns on canvas
	/// editing.
	/// </summary>
	private void houseConnection_OnAllVariableListReceived(object sender, EventArgs e) {
	  var oe = (VariableListEventArgs)e;
	  if (oe.OperationStatus == OperationStatus.Failed) {
		if (this.allowShowError) ShowErrorFromEventArgs(oe);
	  } else {
		if (solution != null) {
		  ParseVariableList(oe.ReceivedVariables);
		  AllowEdit = true;
		}
	  }
	  this.allowShowError = false;
	  // A reply that arrives after the house was closed schedules no further polling.
	  if (solution == null) return;

	  timer = new System.Timers.Timer();
	  timer.Interval = SERVER_TIMER_ms;
	  timer.AutoReset = false;
	  timer.SynchronizingObject = this;
	  timer.Elapsed += new ElapsedEventHandler((o, e2) => ReceiveAllVariables(true));
	  timer.Start();


	}

	/// <summary>
	/// Stops the pending poll; a reply already on its way can still arrive, which the solution
	/// check in the list handler covers.
	/// </summary>
	private void houseConnection_StopTimer() {
	  if (timer != null)
		timer.Stop();
	}


	/// <summary>
	/// Nastavuje hodnoty promennych
	/// </summary>
	/// <param name="variableList"></param>
	private void ParseVariableList(Dictionary<string, string> variableList) {
	  // Names found in the solution set runtime values. Other names are checked as calendar
	  // contents and as calendar colours. After the loop, visualisation values are recomputed once
	  // and the UI is refreshed.
	  foreach (string s0 in variableList.Keys) {
		string s = s0;
		string valueString = variableList[s];
		CydevioVariable v = solution.GetVariable(s);
		if (v != null) {
		  v.RuntimeValue = valueString;
		} else {
		  if (CalendarLibrary.IsCalendarName(s)) {
			CalendarLibrary.Instance.ExtractCalendar(s, valueString, house.HouseConnection._directMode);
		  }   
		  if (CalendarLibrary.IsCalendarColor(s)) {
			CalendarLibrary.Instance.SetColor(s, valueString);
		  } 
		}
	  }
	  if (solution!=null) solution.SetVisualisationValues();
	  UpdateUI();
	  GC.Collect();

	}

	/// <summary>
	/// For each dirty calendar, two entries are queued, its colour and its content in the encoding
	/// for the current mode. The set is kept in lastCalendarDataSent so the reply can be checked.
	/// </summary>
	public void UpdateCalendars() {
		lastCalendarDataSent = new Dictionary<string, string>();

		for (int i = 0; i < CalendarLibrary.MAX_CALENDAR_COUNT; i++) {
			WeekCalendar wc = CalendarLibrary.Instance.GetCalendar(i);
			if (wc.IsDirty) {
				lastCalendarDataSent.Add(CalendarLibrary.GenerateColorName(i), ColorLibrary.ColorToColorString(wc.Color));
				lastCalendarDataSent.Add(CalendarLibrary.GenerateName(i), CalendarLibrary.Instance.GetCalendarToSendString(i, house.HouseConnection._directMode));
			}
		}

		if (lastCalendarDataSent.Count > 0)
			this.SendVariableList(lastCalendarDataSent, houseConnection_OnCalendarListProceed);
	}



	/// <summary>
	/// Without direct mode, the first 40 characters of the sent and echoed strings are compared. In
	/// direct mode, the echo is parsed into a fresh WeekCalendar and compared with the local one as
	/// JSON. Matching calendars are marked clean, and the echoed values are applied only if every
	/// calendar matched.
	/// </summary>
	private void houseConnection_OnCalendarListProceed(object sender, EventArgs e) {
	  house.HouseConnection.OnVariableListProceed -= houseConnection_OnCalendarListProceed;
	  var oe = (VariableListEventArgs)e;

		bool allOk = true;
		foreach (string s in oe.ReceivedVariables.Keys) {
			if (CalendarLibrary.IsCalendarName(s)) {
				WeekCalendar wc = CalendarLibrary.Instance.GetCalendar(s);
				WeekCalendar wc2 = new WeekCalendar();
				if (house.HouseConnection._directMode)
					wc2.FromJSON(oe.ReceivedVariables[s]);
				// OWEN -workaround dlouhych stringu
				if ((!house.HouseConnection._directMode && lastCalendarDataSent[s].Substring(0, 40) == oe.ReceivedVariables[s].Substring(0, 40))
					// direct mode - compare the calendars as JSON
					 || (house.HouseConnection._directMode && wc.ToJSON() == wc2.ToJSON()) ) {

					wc.IsDirty = false;
				} else
					allOk = false;
			}
		}

	  this.HideProgressControl();
	  if (allOk) { 
		this.ParseVariableList(oe.ReceivedVariables);
	  } else {
		MessageBox.Show(Loc.W("errMsgCalendarsWasNotSet"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
	  }
	}

	/// <summary>
	/// The reply handler is subscribed before SetVariable is called. The copy kept in
	/// pendingVariable is owned by the component passed in.
	/// </summary>
	private void SetActionVariableValue(CydevioComponent kc, CydevioVariable valueSetVariable) {
	  this.ShowProgressControl();
	  house.HouseConnection.ProgressControl = progressControl;
	  house.HouseConnection.OnVariableProcessed += houseConnection_OnVariableProcessed;
	  house.HouseConnection.SetVariable(valueSetVariable.FullName, valueSetVariable.RuntimeValue);
	  pendingVariable = new CydevioVariable(valueSetVariable, kc);
	}

	/// <summary>
	/// Handles one reply, then unsubscribes. The local value changes only when the sent and echoed
	/// values compare equal for the variable's type. Visualisation values are refreshed in every
	/// case.
	/// </summary>
	private void houseConnection_OnVariableProcessed(object sender, EventArgs e) {
	  house.HouseConnection.OnVariableProcessed -= houseConnection_OnVariableProcessed;

	  var oe = (VariableSentEventArgs)e;
	  this.HideProgressControl();
	  if (oe.OperationStatus == OperationStatus.Failed) {
		ShowErrorFromEventArgs(oe);
	  } else {
		CydevioVariable v = solution.GetVariable(oe.VariableName) ?? new CydevioVariable() { ValueType = new BravoRix("string") };
		bool result = ToolFunc.CompareValues(v.ValueType, oe.SentValue, oe.ReceivedValue);
		if (!result) {
		  MessageBox.Show(Loc.W("errMsgVariableWasNotSet"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		} else {
		  v.RuntimeValue = pendingVariable.RuntimeValue;
		}
	  }
	  solution.SetVisualisationValues();
	  UpdateUI();
	}

	#endregion



	/// <summary>
	/// Disabling Exit prevents repeated clicks while closing; FormClosing enables it again if the
	/// close is cancelled.
	/// </summary>
	private void CloseApplication() {
	  btnExit.Enabled = false;
	  Close();
	}

	/// <summary>
	/// Opens and work with house solution.
	/// </summary>
	/// <returns>Flag that is the solution correctly opened.</returns>
	private bool OpenSolution() {
	  // Each opened solution starts in the User role.
	  activeRole = AccessRole.User;

	int majorVersion;
	int minorVersion;

	string FileName = Path.Combine(house.Directory, "project.cydevio");

	// A file whose version cannot be read is rejected as not a project.
	if (!CydevioSolution.GetFileVersion(FileName, out majorVersion, out minorVersion))
	{
	   MessageBox.Show(Loc.W("errMsgNotACydevioProject"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
	   return false;
	}
	
	// Only a newer major version triggers the question; a newer minor version loads silently.
	if ( majorVersion > Glob.GeneratorVersionMajor)
	{
		if (DialogResult.No == MessageBox.Show(Loc.W("questionLoadNewVersionProject"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
		return false;
		
	}


		Cursor.Current = Cursors.WaitCursor;
		solution = new CydevioSolution();
		try {
		  solution.LoadFromFile(FileName, true, false);
		  // The connection gets the solution only after a successful load.
		  house.HouseConnection._solution = solution;
		} catch (Exception exc) {
		  Cursor.Current = Cursors.Default;
		  MessageBox.Show(Loc.W("errMsgErrorLoadingProjectFile") + "\n\n" + exc.Message, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		  return false;
		}
		if (house.StartupLevel == string.Empty)
		  house.StartupLevel = solution.ListLevelsNames(activeRole == AccessRole.Service)[0];

		AllowEdit = false;
		solution.SetActiveLevel(house.StartupLevel);
		solution.SetViewable(activeRole);
		// Repaints are driven every ANIM_TIMER ms from now until WipeoffSolution disposes the
		// thread.
		animationThread = new AnimationThread(solution, ANIM_TIMER);
		animationThread.OnAnimation += CanvasRepaint;
		animationThread.Start();

		UpdateLevelMenu();
		UpdateUI();
		UpdateZoom();
		return true;
	}

	private void CloseSolution() {
	  this.WipeoffSolution();
	}

	/// <summary>
	/// Dialogs are closed and polling stopped before the solution is dropped, so neither keeps
	/// working against a null solution. UpdateUI then disables the controls that need a solution.
	/// </summary>
	private void WipeoffSolution() {
	  CloseOpenedComponents();
	  houseConnection_StopTimer();
	  solution = null;
		if (animationThread != null) animationThread.Dispose();
	  UpdateUI();
	}

	/// <summary>
	/// Display error message. Message is retrieved from OperationEventArg object.
	/// </summary>
	/// <param name="oe"></param>
	private void ShowErrorFromEventArgs(OperationEventArgs oe) {
	  string message = string.Empty;
	  string innerMessage = string.Empty;
	  HouseServerException ex = oe.Exception as HouseServerException;
	  if (ex != null) message = ToolFunc.TransalteCommError(ex.CommunicationError) + Environment.NewLine;
	  message += oe.Exception.Message;
	  if (oe.Exception.InnerException != null) {
		ex = oe.Exception.InnerException as HouseServerException;
		if (ex != null)
		  innerMessage = ToolFunc.TransalteCommError(ex.CommunicationError);
		else
		  innerMessage = oe.Exception.InnerException.Message;
	  }
	  MessageBox.Show(message + "\n" + innerMessage, Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
	}

	private DialogResult AskForExit() {
	  DialogResult result = DialogResult.Yes;
	  return result;
	}

	/// <summary>
	/// Every level and zoom control is enabled exactly when a solution is open. The canvas is
	/// resized to the zoomed level size before repainting.
	/// </summary>
	private void UpdateUI() {
	  UpdateStatusBar();
	  bool b;
	  if (solution != null) {
		Text = house.Name + " - " + Application.ProductName;
		b = true;
		btnNextLevel.ToolTipText = solution.NextLevelName(activeRole == AccessRole.Service);
		btnPreviousLevel.ToolTipText = solution.PreviousLevelName(activeRole == AccessRole.Service);
		mainCanvas.Canvas.Size = Zoom.Instance.Calc(solution.ActiveLevel.Size);
		CanvasRepaint();
	  } else {
		Text = Application.ProductName;
		b = false;
	  }
	  btnPreviousLevel.Enabled = b;
	  btnNextLevel.Enabled = b;
	  btnCalendars.Enabled = b;
	  btnGraphGroups.Enabled = b;
	  btnZoomIn.Enabled = b;
	  btnZoom.Enabled = b;
	  btnZoomOut.Enabled = b;
	  mainCanvas.CanvasEnabled = b;
	  // The sizing grip is hidden while the window is maximized.
	  statusStripMain.SizingGrip = WindowState != FormWindowState.Maximized;
	  // Restores the cursor after any wait cursor set during loading.
	  Cursor.Current = Cursors.Default;
	}

	private void UpdateStatusBar() {
	  // The type test is also false for null, so the fields are blanked when no solution is open.
	  if ( solution is CydevioSolution) {
		statusBarName.Text = house.Name;
		statusBarLevel.Text = solution.ActiveLevel.Name;
	  } else {
		statusBarName.Text = "";
		statusBarLevel.Text = "";
	  }
	  statusBarZoom.Text = string.Format("{0}: {1}%", Loc.W("txtZoom"), Zoom.Instance.Percentage);
	}

	/// <summary>
	/// The menu is disabled while rebuilding; only levels visible in the current role are listed,
	/// with the active one checked.
	/// </summary>
	private void UpdateLevelMenu() {
	  mnGotoLevel.Enabled = false;
	  mnGotoLevel.DropDownItems.Clear();
	  foreach (string s in solution.ListLevelsNames(activeRole == AccessRole.Service)) {
		var item = new ToolStripMenuItem(s, null, menuLevelItem_Click);
		if (s == solution.ActiveLevel.Name) item.Checked = true;
		mnGotoLevel.DropDownItems.Add(item);
	  }
	  mnGotoLevel.Enabled  =true;
	}

	private void CanvasRepaint() {
	  mainCanvas.Canvas.Invalidate();
	}

	#region Progress sign ...

	/// <summary>
	/// A new control is centred on the form and moved to child index 0, the front of the z-order.
	/// The toolbar is disabled, and DoEvents lets the control paint before the blocking work
	/// starts.
	/// </summary>
	private void ShowProgressControl() {
	  progressControl = new ProgressControl();
	  progressControl.Left = (Width - progressControl.Width) / 2;
	  progressControl.Top = (Height - progressControl.Height) / 2;
	  progressControl.BackColor = SystemColors.Control;
	  this.Controls.Add(progressControl);
	  progressControl.Animate = true;
	  this.Controls.SetChildIndex(progressControl, 0);
	  toolStripMain.Enabled = false;
	  Application.DoEvents();
	}

	private void HideProgressControl() {
	  // The Animate flag makes a second hide a no-op, so the control is removed only once.
	  if (progressControl.Animate) {
		progressControl.Animate = false;
		this.Controls.Remove(progressControl);
		toolStripMain.Enabled = true;
		mainCanvas.Enabled = true;
		Application.DoEvents();
	  }
	}

	#endregion

	#region Zoom ...

	///<summary>Updates zoom component.</summary>
	private void UpdateZoom() {
	  // Sizes the canvas to the active level scaled by the current zoom, then refreshes the zoom
	  // percentage shown in the status bar.
	  mainCanvas.Canvas.Width = Zoom.Instance.Calc(solution.ActiveLevel.Size.Width);
	  mainCanvas.Canvas.Height = Zoom.Instance.Calc(solution.ActiveLevel.Size.Height);
	  this.CanvasRepaint();
	  UpdateStatusBar();
	}

	private void ZoomIn(MouseEventArgs e = null) {
	  this.ZoomInOut(true, e);
	}

	private void ZoomOut(MouseEventArgs e = null) {
	  this.ZoomInOut(false, e);
	}

	/// <summary>
	/// Converts a form-relative point into the canvas parent's coordinates by subtracting each
	/// ancestor's location up to the form. Example: point (300, 200) under a container at (0, 54)
	/// gives (300, 146).
	/// </summary>
	private Point PointToCanvas(Point x) {
	  var r = x;
	  var p = mainCanvas.Canvas.Parent;
	  while (p != this) {
		r.X -= p.Location.X;
		r.Y -= p.Location.Y;
		p = p.Parent;
	  }
	  return r;
	}

	/// <summary>
	/// The zoom anchor is a fraction of the visible area, the centre (0.5, 0.5) by default.
	/// Example: a pointer at (250, 100) in a 1000x400 parent gives (0.25, 0.25). Reading the scroll
	/// before zooming and restoring it afterwards keeps the anchored point in place.
	/// </summary>
	private void ZoomInOut(bool bIn, MouseEventArgs e) {
	  float cx, cy;    
	  float dx = 0.5F;
	  float dy = 0.5F;

	  if (e != null) {
		Point p = PointToCanvas(e.Location);
		dx = (float)p.X / mainCanvas.Canvas.Parent.Width;
		dy = (float)p.Y / mainCanvas.Canvas.Parent.Height;
	  }

	  this.mainCanvas.GetScroll(out cx, out cy, dx, dy);
	  if (bIn) Zoom.Instance.In(); else Zoom.Instance.Out();
	  this.UpdateZoom();
	  this.mainCanvas.SetScroll(cx, cy, dx, dy);
	}

	/// <summary>
	/// Returns to the zoom's original scale without keeping the scroll position.
	/// </summary>
	private void ZoomOriginal() {
	  Zoom.Instance.Original(); 
	  this.UpdateZoom();
	}

	/// <summary>
	/// Return point in a unit of current component selected on the canvas after
	/// scaling. The point (0, 0) is in the left top corner of this component.
	/// </summary>
	/// <returns></returns>
	private Point PositionOnCanvas() {
	  // Cursor in canvas client pixels, divided back by the zoom into level units.
	  return Zoom.Instance.CalcOriginal(mainCanvas.Canvas.PointToClient(Cursor.Position));
	}

	#endregion


	#region Settings ...

	/// <summary>
	/// Stores position, size and the maximized flag; when maximized, the stored bounds are those of
	/// the maximized window.
	/// </summary>
	private void SaveWorkspaceSettings() {
	  WorkspaceSettings.MainFormPosition.X = this.Left;
	  WorkspaceSettings.MainFormPosition.Y = this.Top;
	  WorkspaceSettings.MainFormPosition.Width = this.Width;
	  WorkspaceSettings.MainFormPosition.Height = this.Height;
	  WorkspaceSettings.MainFormMaximized = WindowState == FormWindowState.Maximized;
	  WorkspaceSettings.Save();
	} 

	private void LoadWorkspaceSettings() {
	  WorkspaceSettings.Load();
	  this.Left = WorkspaceSettings.MainFormPosition.X;
	  this.Top = WorkspaceSettings.MainFormPosition.Y;
	  this.Width = WorkspaceSettings.MainFormPosition.Width;
	  this.Height = WorkspaceSettings.MainFormPosition.Height;

	  // A window whose stored position lies within 50 px of the virtual screen's right or bottom
	  // edge, or beyond it, is moved back to 0 on that axis.
	  if (Left > SystemInformation.VirtualScreen.Width - 50)  Left = 0;
	  if (Top > SystemInformation.VirtualScreen.Height - 50)  Top = 0;

	  if (WorkspaceSettings.MainFormMaximized)
		WindowState = FormWindowState.Maximized;
	  else {
		WindowState = FormWindowState.Normal;
	  }
	}

	#endregion

  }

}

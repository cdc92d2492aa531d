/*
 * Plots the stored history of one variable or of a group of variables, with one ZedGraph pane per
 * variable. Both public constructors chain to the private one, which builds the controls, a
 * stopped refresh timer and the group menu. They then set _group and call PaneConstruction, so
 * pane i always belongs to _group.Variables[i]. Each view handler turns its controls into a date
 * range and a step, held as a DateTime offset from Glob.CydevioEpoch, and calls LoadData. LoadData
 * fetches each variable's history in pages, draws each pane with DrawGraph and lays them out with
 * DrawMasterPane. canClose and closeRequested hold back a close until a running load ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Threading;
using ObdeNia.Solution;
using ObdeNia;
using ObdeNia.ErroLogger;

namespace CydevioAsistent
{
  public class GraphDialog : Form
  {
    /// <summary>
    /// Single-variable mode builds a private one-variable group that is not added to the house, so
    /// group updates only refresh the menu and settings always apply to the first pane.
    /// </summary>
    public GraphDialog(CydevioHouse house, CydevioVariable variable) : this(house)
    {
      singleMode = true;
      _group = new GraphGroup();
      _group.Variables.Add(variable);
      string title = variable.Parent.Name;
      // For a room, a _RoomName variable replaces the parent name in the title, using its runtime
      // value when set and its real value otherwise; without that variable the parent's Name is
      // used.
      if (variable.Parent.Properties.Class == ComponentClass.Room)
      {
        CydevioVariable nameVar = variable.Parent.GetVariable("_RoomName");
        if (nameVar != null)
        {
          if (nameVar.RuntimeValue != null)
            title = nameVar.RuntimeValue;
          else
            title = nameVar.RealValue;
        }
      }

      Text = title + ": " + variable.Info + " - " + Loc.W("GraphDialog");
      // This must come after _group is assigned, because it creates one pane per variable in the
      // group.
      PaneConstruction();
    }

    /// <summary>
    /// Group mode takes the group itself, so settings open the group dialog and house group updates
    /// rebuild and relayout the panes.
    /// </summary>
    public GraphDialog(CydevioHouse house, GraphGroup graphGroup) : this(house)
    {
      singleMode = false;
      _group = graphGroup;
      Text = _group.Title + " - " + Loc.W("GraphDialog");
      PaneConstruction();
    }

    #region Vars

    /// <summary>
    /// Owns the history connection, the graph settings and the group list; its group event is
    /// unsubscribed again in FormClosing.
    /// </summary>
    private CydevioHouse _house;
    private GraphGroup _group;
    private bool singleMode;
    /// <summary>
    /// The pane under the cursor when the context menu opened, or null outside any pane;
    /// PaneSettings resets it to null after use.
    /// </summary>
    private GraphPane activePane;
    private ZedGraphControl plotSurface;
    private System.Threading.Timer refreshTimer;
    /// <summary>
    /// Screen coordinates of the cursor when the context menu opened.
    /// </summary>
    private Point menuPosition;

    private bool _onlyGraph = false;
    private bool _shortHistory = false;
    /// <summary>
    /// False while LoadData runs; FormClosing and the timer callback both check it.
    /// </summary>
    private bool canClose = true;
    /// <summary>
    /// Set when a close arrives during a load; LoadData closes the form once that load finishes.
    /// </summary>
    private bool closeRequested = false;
    /// <summary>
    /// Lets DrawMasterPane apply its one-time resize nudge only on the first layout.
    /// </summary>
    private bool firstDraw = true;

#endregion

    #region Constructor and Initializers

    /// <summary>
    /// InitializeComponent must run first, because InitializePlotSurface attaches contextMenuGraph
    /// and adds the graph to panelGraph, and LocalizeMe walks the created controls. _house must be
    /// set before UpdateGroupMenu reads its groups.
    /// </summary>
    private GraphDialog(CydevioHouse house)
    {
      InitializeComponent();
      InitializePlotSurface();
      LocalizeMe();

      _house = house;
      house.OnGroupUpdated += new CydevioHouse.GroupsUpdated(house_OnGroupUpdated);
      // The timer starts disabled, with infinite due time and period; chkShortRefresh turns it on.
      refreshTimer = new System.Threading.Timer(DoThreadWork, null, System.Threading.Timeout.Infinite,
                                                System.Threading.Timeout.Infinite);
      // The step picker is limited to offsets between 0 and 2 days past CydevioEpoch. Its Value
      // minus CydevioEpoch is the sampling step.
      dateTimePickerStep.MaxDate = Glob.CydevioEpoch.AddDays(2);
      dateTimePickerStep.MinDate = Glob.CydevioEpoch;
      // The default step is 20 minutes past the epoch, i.e. 1200 seconds.
      dateTimePickerStep.Value = Glob.CydevioEpoch.AddMinutes(20);
      UpdateGroupMenu();
    }

    /// <summary>
    /// Old panes and their curves are discarded, and the new panes have no curves until DrawGraph
    /// adds one. An empty group leaves no panes. Tag keeps the variable so that PaneSettings and
    /// menuGroupItem_Click can find it from a pane.
    /// </summary>
    private void PaneConstruction()
    {
      plotSurface.MasterPane.PaneList.Clear();
      foreach (CydevioVariable var in _group.Variables)
      {
        // Create pane
        GraphPane pane = new GraphPane();
        pane.XAxis.Title.Text = Loc.W("txtDateTime");
        pane.Legend.IsVisible = false;
        pane.XAxis.Type = AxisType.Date;
        pane.Border.IsVisible = false;
        pane.Fill.IsVisible = false;

        pane.Title.IsVisible = pane.YAxis.Title.IsVisible = pane.XAxis.Title.IsVisible= true;
        pane.Tag = var;
        plotSurface.MasterPane.Add(pane);
      }

    }

    /// <summary>
    /// The Scale.Default format strings are static, so they also apply to any other ZedGraph scale
    /// created later in the process.
    /// </summary>
    private void InitializePlotSurface()
    {
      ZedGraph.Scale.Default.FormatYearMonth = "yyyy";
      ZedGraph.Scale.Default.FormatMonthMonth = "M. yyyy";
      ZedGraph.Scale.Default.FormatDayDay = "d.M.";
      ZedGraph.Scale.Default.FormatDayHour = "d.M.";
      ZedGraph.Scale.Default.FormatHourHour = "d.M. HH:mm";
      ZedGraph.Scale.Default.FormatHourMinute = "d.M. HH:mm";
      ZedGraph.Scale.Default.FormatMinuteMinute = "d.M. HH:mm";
      ZedGraph.Scale.Default.FormatMinuteSecond = "d.M. HH:mm";
      ZedGraph.Scale.Default.FormatSecondSecond = "d.M. HH:mm:ss";
      //
      // plotSurface
      // 
      plotSurface = new ZedGraphControl();
      this.plotSurface.Dock = System.Windows.Forms.DockStyle.Fill;
      this.plotSurface.Name = "plotSurface";
      this.plotSurface.Dock = System.Windows.Forms.DockStyle.Fill;
      this.plotSurface.ContextMenuStrip = this.contextMenuGraph;
      this.plotSurface.TabIndex = 13;
      this.plotSurface.BackColor = SystemColors.Control;
      this.plotSurface.GraphPane.Border.IsVisible = false;
      this.plotSurface.IsAutoScrollRange = true;
      // Keeps the x ranges of all panes together when one of them is panned or zoomed.
      this.plotSurface.IsSynchronizeXAxes = true;
      this.plotSurface.PanButtons = System.Windows.Forms.MouseButtons.None;
      // Left drag pans and middle drag zooms.
      this.plotSurface.PanButtons2 = System.Windows.Forms.MouseButtons.Left;
      this.plotSurface.ZoomButtons = System.Windows.Forms.MouseButtons.Middle;
      this.plotSurface.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
      this.panelGraph.Controls.Add(plotSurface);
    }

    protected override void OnShown(EventArgs e)
    {
      plotSurface.Focus();
      base.OnShown(e);
    }

    private void LocalizeMe()
    {
      Loc.LocalizeForm(this);
      Loc.LocalizeToolStrip(this.toolStripMain.Items);
      Loc.LocalizeControls(tabFast.Controls, SystemFonts.DialogFont);
      Loc.LocalizeControls(tabPrecise.Controls, SystemFonts.DialogFont);
      Loc.LocalizeMenuStrip(this.contextMenuGraph.Items);
      tabPrecise.Text = Loc.W(tabPrecise.Text);
      tabFast.Text = Loc.W(tabFast.Text);
    }

    #endregion

    #region Form event handlers

    /// <summary>
    /// Runs on the UI thread, which LoadData gives up only through Application.DoEvents, so a close
    /// can arrive in the middle of a load.
    /// </summary>
    private void GraphDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // While a load is running, the close waits until the load has finished.
      if (!canClose)
      {
        e.Cancel = true;
        closeRequested = true;
        return;
      }
      // The timer is stopped and the handler is detached, so neither can start
      // another load while the form is closing.
      refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
      _house.OnGroupUpdated -= new CydevioHouse.GroupsUpdated(house_OnGroupUpdated);
      Cursor = Cursors.WaitCursor;
    }

    /// <summary>
    /// Loads today from 00:00:00 to 23:59:59 at a 20-minute step. When ShortHistory was set before
    /// showing, it selects tabPrecise and queries short history instead.
    /// </summary>
    private void GraphDialog_Shown(object sender, EventArgs e)
    {
      DateTime dateNow = DateTime.Now;
      DateTime dateFrom = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 0, 0, 0);
      DateTime dateTo = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 23, 59, 59);
      if (ShortHistory)
        tabControl1.SelectedIndex = 1;
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(20), ShortHistory, true);
    }

    private void chkShortRefresh_CheckedChanged(object sender, EventArgs e)
    {
      if (chkShortRefresh.Checked)
      {
        // The timer fires after 1 ms and then every 10 s. DoThreadWork runs on a thread-pool
        // thread and hands the load to the UI thread.
        refreshTimer.Change(1, 10000);
      }
      else
      {
        refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
      }
    }

    private void mnShowOnlyGraph_CheckedChanged(object sender, EventArgs e)
    {
      OnlyGraph = mnShowOnlyGraph.Checked;
    }

    /// <summary>
    /// Only the dates from the pickers are used; their times are replaced by 00:00:00 and 23:59:59.
    /// </summary>
    private void btnView_Click(object sender, EventArgs e)
    {
      DateTime start = dateTimePickerFrom.Value;
      DateTime dateFrom = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
      DateTime end = dateTimePickerTo.Value;
      DateTime dateTo = new DateTime(end.Year, end.Month, end.Day, 23, 59, 59);
      TimeSpan interval = dateTo - dateFrom;
      // Example: the picker at epoch plus 00:20 gives a 1200-second step.
      TimeSpan timeStep = dateTimePickerStep.Value - Glob.CydevioEpoch;
      if (interval.TotalSeconds < 0)
      {
        MessageBox.Show(Loc.W("errMsgNegativeDate"), Loc.W("txtError"), MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
        return;
      }
      // Example: 10 days at 20 minutes is 864000/1200, or 720 points, with no warning; 30 days is
      // 2160, so the warning appears. A zero step makes the ratio infinite, because the interval
      // is at least 86399 seconds here, so the warning appears as well.
      if (interval.TotalSeconds / timeStep.TotalSeconds > 1000)
      {
        if (MessageBox.Show(Loc.W("txtLongAndPreciseInterval"), Loc.W("txtWarning"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
            DialogResult.No)
        {
          return;
        }
      }

      LoadData(dateFrom, dateTo, dateTimePickerStep.Value);
    }

    /// <summary>
    /// The calendar allows at most 31 days, so the span is at most 30 days. A one-day selection has
    /// a span of 0 and gets 20 minutes. A 10-day selection spans 9 days and gets 120 minutes.
    /// </summary>
    private void btnViewFast_Click(object sender, EventArgs e)
    {
      DateTime start = monthCalendar.SelectionStart;
      DateTime end = monthCalendar.SelectionEnd;
      TimeSpan interval = end - start;
      DateTime timeStep = Glob.CydevioEpoch;
      if (interval.TotalDays <= 2)
        timeStep = timeStep.AddMinutes(20);
      else if (interval.TotalDays <= 7)
        timeStep = timeStep.AddMinutes(60);
      else if (interval.TotalDays <= 14)
        timeStep = timeStep.AddMinutes(120);
      else if (interval.TotalDays > 14)
        timeStep = timeStep.AddMinutes(180);

      LoadData(start, end, timeStep);
    }

    /// <summary>
    /// Both ends are now with a 1-second step; LoadData widens the query to the whole of today.
    /// </summary>
    private void btnShortHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      LoadData(DateTime.Now, DateTime.Now, Glob.CydevioEpoch.AddSeconds(1), true, true);
    }

    /// <summary>
    /// HistoryQuery dates are widened to whole days, so this fetches every day the last hour
    /// touches at a 1-minute step. The link is hidden in the designer.
    /// </summary>
    private void btnLastHour_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateTo = DateTime.Now;
      DateTime dateFrom = dateTo.Subtract(new TimeSpan(1, 0, 0));
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(1));
    }

    private void btnLastDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateTo = DateTime.Now;
      DateTime dateFrom = dateTo.Subtract(new TimeSpan(1, 0, 0, 0));
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(15));
    }

    private void btnLastWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateTo = DateTime.Now;
      DateTime dateFrom = dateTo.Subtract(new TimeSpan(7, 0, 0, 0));
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(180));
    }

    private void btnThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateNow = DateTime.Now;
      DateTime dateFrom = new DateTime(dateNow.Year, dateNow.Month, 1, 0, 0, 0);
      DateTime dateTo = new DateTime(dateNow.Year, dateNow.Month, DateTime.DaysInMonth(dateNow.Year, dateNow.Month), 23,
                                     59, 59);

      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(180));
    }

    /// <summary>
    /// The range runs from 30 days ago to the last second of the current month.
    /// </summary>
    private void btnLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateNow = DateTime.Now;
      DateTime dateFrom = dateNow.Subtract(new TimeSpan(30, 0, 0, 0, 0));
      DateTime dateTo = new DateTime(dateNow.Year, dateNow.Month, DateTime.DaysInMonth(dateNow.Year, dateNow.Month), 23,
                                     59, 59);
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddMinutes(180));
    }

    private void btnThisYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DateTime dateNow = DateTime.Now;
      DateTime dateFrom = new DateTime(dateNow.Year, 1, 1, 0, 0, 0);
      DateTime dateTo = new DateTime(dateNow.Year, 12, DateTime.DaysInMonth(dateNow.Year, 12), 23, 59, 59);
      // A one-day step gives about 365 points for the year.
      LoadData(dateFrom, dateTo, Glob.CydevioEpoch.AddDays(1));
    }

    /// <summary>
    /// The print button is a drop-down whose items have their own handlers, so it has no branch
    /// here.
    /// </summary>
    private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      if (e.ClickedItem == btnOriginalDimension)
        ZoomOut();
      else if (e.ClickedItem == btnCopy)
        plotSurface.Copy(false);
      else if (e.ClickedItem == btnSettings)
        PaneSettings();
      else if (e.ClickedItem == btnExit)
        Close();
    }

    private void mnPrintPreview_Click(object sender, EventArgs e)
    {
      plotSurface.DoPrintPreview();
    }

    private void mnPageSetup_Click(object sender, EventArgs e)
    {
      plotSurface.DoPageSetup();
    }

    private void ComboUnit_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Every key is marked handled, so typed characters never reach the control.
      e.Handled = true;
    }

    private void contextMenuGraph_Opening(object sender, CancelEventArgs e)
    {
      // Cursor.Position is in screen coordinates; FindPane needs control client coordinates and
      // returns null outside every pane.
      menuPosition = Cursor.Position;
      Point client = plotSurface.PointToClient(menuPosition);
      activePane = plotSurface.MasterPane.FindPane(client);
    }

    private void mnGraphSettings_Click(object sender, EventArgs e)
    {
      PaneSettings();
    }

    private void mnOriginalSize_Click(object sender, EventArgs e)
    {
      ZoomOut();
    }

    private void menuGroupItem_Click(object sender, EventArgs e)
    {
      // The Tag was set to the group in UpdateGroupMenu. Nothing is added when the menu opened
      // outside a pane.
      GraphGroup selectedGroup = (GraphGroup) (((ToolStripMenuItem) sender).Tag);
      if (activePane != null)
      {
        _house.AddVariableToGroup(selectedGroup, (CydevioVariable) activePane.Tag);
      }
    }

    #endregion

    /// <summary>
    /// In group mode, if the shown group was replaced, the dialog follows the new instance. It then
    /// rebuilds and lays out the panes, which stay without curves until the next load.
    /// </summary>
    private void house_OnGroupUpdated(GraphGroup oldGroup, GraphGroup newGroup)
    {
      UpdateGroupMenu();
      if (!singleMode)
      {
        if (oldGroup == _group)
          _group = newGroup;
        PaneConstruction();
        DrawMasterPane();
      }
    }

    /// <summary>
    /// Single mode always edits the first pane. In group mode, the per-variable dialog opens only
    /// when the context menu found a pane; otherwise the group dialog opens.
    /// </summary>
    private void PaneSettings()
    {
      if (singleMode)
        activePane = plotSurface.MasterPane.PaneList[0];
      if (activePane != null)
      {
        CydevioVariable var = (CydevioVariable) activePane.Tag;
        GraphSettingsDialog dialog = new GraphSettingsDialog();
        dialog.Setting = _house.GetVaribleGraphSetting(var);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          _house.SetVariableGraphSettings(var, dialog.Setting);
          // SetPaneProperties reads CurveList[0], so the pane must already hold the curve from
          // DrawGraph.
          SetPaneProperties(activePane, var);
          plotSurface.MasterPane.AxisChange();
          plotSurface.Invalidate();
        }
      }
      else if (!singleMode)
      {
        using (GraphGroupDialog dialog = new GraphGroupDialog())
        {
          dialog.Group = _group;
          if (dialog.ShowDialog()== DialogResult.OK)
          {
            // The house replaces and saves the group before the panes are rebuilt to match the
            // edited variable list.
            _house.ReplaceGroup(_group, dialog.Group);
            _group = dialog.Group;
            _house.Save();
            PaneConstruction();
            DrawMasterPane();
          }
        }
      }
      activePane = null;
    }

    #region Public Methods

    public void ZoomOut()
    {
      // Takes the first pane, so PaneList must not be empty here.
      plotSurface.ZoomOutAll(plotSurface.MasterPane.PaneList[0]);
    }

    #endregion

    #region Private methods

    private void UpdateView()
    {
      toolStripMain.Visible = !OnlyGraph;
      tabControl1.Visible = !OnlyGraph;
    }

    /// <summary>
    /// The menu is turned off while it is rebuilt and turned on again only if the house has at
    /// least one group; each item carries its group in Tag.
    /// </summary>
    private void UpdateGroupMenu()
    {
      mnAddToGroup.Enabled = false;
      mnAddToGroup.DropDownItems.Clear();
      foreach (GraphGroup group in _house.GraphGroups)
      {
        ToolStripMenuItem item = new ToolStripMenuItem(group.Title, null, menuGroupItem_Click);
        item.Tag = group;
        mnAddToGroup.DropDownItems.Add(item);
      }
      mnAddToGroup.Enabled = _house.GraphGroups.Count > 0;
    }

    /// <summary>
    /// Runs one long-history load with the status update. While the hidden checkBox1 is checked it
    /// repeats the load, pumping messages between runs so the box can be unchecked.
    /// </summary>
    private void LoadData(DateTime dateFrom, DateTime dateTo, DateTime timeStep)
    {
      LoadData(dateFrom, dateTo, timeStep, false, true);
      while (checkBox1.Checked)
      {
        LoadData(dateFrom, dateTo, timeStep, false, true);
        Application.DoEvents();
      }
    }

    /// <summary>
    /// For each pane index it sends one history query for the matching variable, following paged
    /// responses until none is truncated, and then draws the result. Errors are logged and shown in
    /// the status bar, and the panes after the failing one are not loaded.
    /// </summary>
    private void LoadData(DateTime dateFrom, DateTime dateTo, DateTime timeStep, bool shortHistory, bool statusUpdate)
    {
      try
      {
        if (plotSurface.MasterPane.PaneList == null)
          return;
        // FormClosing puts off the close until this is true again, so every path out of the loading
        // loop must reach the reset in the finally block.
        canClose = false;
        if (statusUpdate)
          StatusUpdate(false);

        // Pane i is paired with _group.Variables[i] by index, which holds because PaneConstruction
        // adds panes in variable order.
        int cnt = plotSurface.MasterPane.PaneList.Count;
        for (int i = 0; i < cnt; i++)
        {
          // The early return here and the one above skip the final redraw and the status restore.
          if (plotSurface.MasterPane.PaneList == null)
            return;
          GraphInformation graphInfo = new GraphInformation();
          graphInfo.Variable = _group.Variables[i];
          graphInfo.Pane = plotSurface.MasterPane.PaneList[i];
          SetStatusText(Loc.W("txtLoadingDataPleaseWait"));
          // DoEvents repaints the status text, but it also runs other queued events, FormClosing
          // included, in the middle of the load.
          Application.DoEvents();
          CydevioAsistent.History.HistoryQuery histQ = new CydevioAsistent.History.HistoryQuery();
          histQ.Average = true;
          histQ.ShortHistory = shortHistory;
          histQ.VariableName = graphInfo.Variable.FullName;
          // The times passed in are dropped here: the query always covers whole days, from
          // 00:00:00 to 23:59:59.
          histQ.StartDate = new DateTime(dateFrom.Year, dateFrom.Month, dateFrom.Day, 0, 0, 0);
          histQ.EndDate = new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59);
          // The step is held as a DateTime offset from CydevioEpoch. For example, CydevioEpoch plus 20
          // minutes gives TimeStep = 1200 seconds.
          TimeSpan tim = timeStep - Glob.CydevioEpoch;
          histQ.TimeStep = tim.TotalSeconds;
          CydevioAsistent.History.HistoryResponse histResult = new CydevioAsistent.History.HistoryResponse();
          histResult.Status = false;
          History.HistoryManager histManager = new CydevioAsistent.History.HistoryManager(_house.HouseConnection);
          graphInfo.xData = new List<DateTime>();
          graphInfo.yData = new List<double>();
          do
          {
            List<DateTime> dates;
            List<double> values;
            // A truncated response returns only part of the range; the next request starts one
            // second after the last date received.
            histResult = histManager.GetVariableHistory(histQ, out dates, out values);
            graphInfo.xData.AddRange(dates);
            graphInfo.yData.AddRange(values);
            if (values.Count > 0)
              histQ.StartDate = dates[dates.Count - 1].AddSeconds(1);
            SetStatusText(Loc.W("txtLoadingDataPleaseWait") + ". " + graphInfo.xData.Count + "..");
            Application.DoEvents();
          } while (histResult.Truncated);
          // Prepare title
          tim = dateTo - dateFrom;
          graphInfo.Title = string.Format("{0} - {1}", dateFrom.ToString("dd. MMMM yyyy"), dateTo.ToString("dd. MMMM yyyy"));

          ZoomOut();
          // Example: the Shown range 00:00:00 to 23:59:59 spans just under one day and gets a
          // single-date title, while btnLastDay spans exactly one day and keeps the range title.
          if (tim.TotalDays < 1)
            graphInfo.Title = string.Format("{0}", dateFrom.ToString("dd. MMMM yyyy"));
          // A failed query still draws an empty curve, so the pane keeps a CurveList[0] for
          // SetPaneProperties.
          if (histResult.Status)
          {
            DrawGraph(graphInfo);
          }
          else
          {
            graphInfo.xData.Clear();
            graphInfo.yData.Clear();
            DrawGraph(graphInfo);
            SetStatusText(Loc.W("txtDataWasNotAcquired"));
          }
        }
      }
      catch (NullReferenceException ex)
      {
        ErrorLog.Write(ex);
        SetStatusText("Error: NullReferenceException");
      }
      catch (Net.HouseServerException ex)
      {
        ErrorLog.Write(ex);
        SetStatusText("Error: HouseServerException");
      }
      finally
      {
        canClose = true;
      }
      // The layout and the control reset run after the finally block. A close put off during the
      // load is posted with BeginInvoke, so it runs after this handler returns, when canClose is
      // true and FormClosing lets it through.
      DrawMasterPane();
      if (statusUpdate)
        StatusUpdate(true);
      canClose = true;
      if (closeRequested)
        BeginInvoke((MethodInvoker) Close);
    }

    /// <summary>
    /// Replaces the pane's curve on the UI thread; xData and yData must have the same length.
    /// </summary>
    private void DrawGraph(GraphInformation graphInfo)
    {
      this.InvokeIfRequired(delegate
                              {
                                GraphPane pane = graphInfo.Pane;
                                pane.CurveList.Clear();

                                SetStatusText(Loc.W("txtDrawingGraph"));
                                PointPairList points = new PointPairList();
                                // Bool values are drawn as steps: at each change the old value is
                                // repeated one second before the new one, and the last value is
                                // held 5 seconds longer. Example: 0 at 10:00, 0 at 10:20 and 1 at
                                // 10:40 give points 10:00=0, 10:39:59=0, 10:40=1 and 10:40:05=1.
                                if (graphInfo.Variable.ValueType.BaseType == "bool")
                                {
                                  if (graphInfo.yData.Count > 0)
                                  {
                                    List<DateTime> xxData = new List<DateTime>();
                                    List<double> yyData = new List<double>();
                                    double currentY = graphInfo.yData[0];
                                    xxData.Add(graphInfo.xData[0]);
                                    yyData.Add(currentY);
                                    for (int i = 1; i < graphInfo.yData.Count; i++)
                                    {
                                      if (graphInfo.yData[i] != currentY)
                                      {
                                        xxData.Add(graphInfo.xData[i] - new TimeSpan(0, 0, 1));
                                        yyData.Add(currentY);
                                        currentY = graphInfo.yData[i];
                                        xxData.Add(graphInfo.xData[i]);
                                        yyData.Add(currentY);
                                      }
                                    }
                                    if (xxData.Count > 0)
                                    {
                                      xxData.Add(xxData[xxData.Count - 1] + new TimeSpan(0, 0, 5));
                                      yyData.Add(yyData[yyData.Count - 1]);
                                    }

                                    for (int i = 0; i < xxData.Count; i++)
                                      points.Add(xxData[i].ToOADate(), yyData[i]);
                                  }
                                }
                                else
                                {
                                  for (int i = 0; i < graphInfo.xData.Count; i++)
                                    points.Add(graphInfo.xData[i].ToOADate(), graphInfo.yData[i] == 0 ? double.NaN : graphInfo.yData[i]);
                                }

                                // The curve label is never shown, because PaneConstruction turns
                                // the legend off.
                                pane.AddCurve("MyCurve", points, Color.Red, SymbolType.Circle);
                                pane.Title.Text = graphInfo.Title;
                                SetPaneProperties(pane, graphInfo.Variable);
                                SetStatusText(Loc.W("txtGraphReady"));
                              });
    }

    /// <summary>
    /// AutoSize stacks the panes in one column; otherwise the group's Rows by Cols grid is used.
    /// The gradient, margins and master title apply only in group mode. AxisChange recomputes every
    /// pane's scale before the repaint.
    /// </summary>
    private void DrawMasterPane()
    {
      this.InvokeIfRequired(delegate
                              {
                                MasterPane pane = plotSurface.MasterPane;
                                using (Graphics g = CreateGraphics())
                                {
                                  if (_group.AutoSize)
                                    pane.SetLayout(g, PaneLayout.SingleColumn);
                                  else
                                    pane.SetLayout(g, _group.Rows, _group.Cols);

                                  if (!singleMode)
                                  {
                                    if (_group.GradientFill)
                                      pane.Fill = new Fill(_group.StartColor, _group.EndColor);
                                    pane.Margin.All = 5;
                                    pane.InnerPaneGap = 5;
                                    pane.Title.IsVisible = true;
                                    pane.Title.Text = _group.Title;
                                  }

                                  pane.AxisChange(g);
                                  plotSurface.Invalidate();
                                  if (firstDraw)
                                  {
                                    // -- Cause redraw --
                                    SetBounds(Left , Top, Width+1, Height);
                                    SetBounds(Left, Top, Width-1, Height);
                                    firstDraw = false;
                                  }
                                }
                              });
    }

    /// <summary>
    /// Applies the house's stored settings for the variable to the pane's first curve and axes.
    /// Bool curves and direct-mode connections are never smoothed.
    /// </summary>
    private void SetPaneProperties(GraphPane graphPane, CydevioVariable variable)
    {
      VariableGraphSetting settings = _house.GetVaribleGraphSetting(variable);
      // Setup curve
      LineItem curve = (LineItem)graphPane.CurveList[0];
      curve.Line.Width = 2.0f;
      curve.Line.Color = settings.LineColor;
      curve.Symbol.Size = 1.5f;
      curve.Symbol.Fill = new Fill(Color.DarkRed);
      curve.Symbol.Border.Color = Color.DarkRed;
      curve.Line.IsSmooth = false;
      if (!_house.HouseConnection._directMode && variable.ValueType.BaseType != "bool")
        curve.Line.IsSmooth = settings.Curve;
      curve.Line.IsAntiAlias = true;
      curve.Line.IsOptimizedDraw = true;
      // Setup graph
      if (!settings.AutoTitle)
        graphPane.Title.Text = settings.Title;

      graphPane.YAxis.Title.Text = settings.YAxe;
      graphPane.YAxis.Scale.MajorStep = settings.MajorStep;
      graphPane.YAxis.Scale.MajorStepAuto = settings.AutoMajorStep;
      if (!settings.AutoMaxGrace)
        graphPane.YAxis.Scale.MaxGrace = settings.MaxGrace/100.0;
      if (!settings.AutoMinGrace)
        graphPane.YAxis.Scale.MinGrace = settings.MinGrace/100.0;
      // Heavy shows major and minor grid lines, Rare shows only major lines, and any other density
      // shows none.
      graphPane.YAxis.MajorGrid.IsVisible = settings.Grid == VariableGraphSetting.GridDensity.Heavy ||
                                      settings.Grid == VariableGraphSetting.GridDensity.Rare;
      graphPane.YAxis.MinorGrid.IsVisible = settings.Grid == VariableGraphSetting.GridDensity.Heavy;
      graphPane.YAxis.MajorGrid.Color = System.Drawing.Color.Gray;
      graphPane.YAxis.MinorGrid.Color = System.Drawing.Color.Gray;

      graphPane.XAxis.Title.Text = settings.XAxe;
      graphPane.XAxis.MajorGrid.IsVisible = settings.Grid == VariableGraphSetting.GridDensity.Heavy ||
                                            settings.Grid == VariableGraphSetting.GridDensity.Rare;
      graphPane.XAxis.MinorGrid.IsVisible = settings.Grid == VariableGraphSetting.GridDensity.Heavy;
      graphPane.XAxis.MajorGrid.Color = System.Drawing.Color.Gray;
      graphPane.XAxis.MinorGrid.Color = System.Drawing.Color.Gray;
      graphPane.XAxis.Scale.MajorStepAuto = true;
      if(settings.GradientFill)
        graphPane.Chart.Fill = new Fill(settings.StartColor, settings.EndColor);

      graphPane.AxisChange();
    }

    /// <summary>
    /// This runs on the timer thread and hands the load to the UI thread, where it is skipped while
    /// another load is running. It loads short history without changing the cursor or the
    /// enabled state of the controls.
    /// </summary>
    private void DoThreadWork(object status)
    {
      BeginInvoke((MethodInvoker) delegate
                                    {
                                      // canClose is read on the UI thread, so a tick that arrives
                                      // during a load is skipped and does not queue a second load.
                                      if (canClose)
                                        LoadData(DateTime.Now, DateTime.Now, Glob.CydevioEpoch.AddSeconds(1), true, false);
                                    });
    }

    private void SetStatusText(string text)
    {
      this.InvokeIfRequired(delegate{lblStatus.Text = text;});
    }

    /// <summary>
    /// False shows the wait cursor and disables the toolbar and the tabs during a load; true
    /// restores them.
    /// </summary>
    private void StatusUpdate(bool status)
    {
      this.InvokeIfRequired(delegate
                              {
                                if (status)
                                {
                                  Cursor = Cursors.Default;
                                  toolStripMain.Enabled = true;
                                  tabControl1.Enabled = true;
                                }
                                else
                                {
                                  Cursor = Cursors.WaitCursor; 
                                  toolStripMain.Enabled = false;
                                  tabControl1.Enabled = false;
                                }
                              });
    }

    #endregion

    #region Properties

    /// <summary>
    /// Hides or shows the toolbar and the tab panel so that the graph fills the form.
    /// </summary>
    public bool OnlyGraph
    {
      get { return _onlyGraph; }
      set
      {
        _onlyGraph = value;
        UpdateView();
      }
    }

    /// <summary>
    /// Read only by the Shown handler, so it must be set before the form is shown.
    /// </summary>
    public bool ShortHistory
    {
      get { return _shortHistory; }
      set { _shortHistory = value;}
    }

#endregion

    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region VS generated code
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.panelGraph = new System.Windows.Forms.Panel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabFast = new System.Windows.Forms.TabPage();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.btnLastHour = new System.Windows.Forms.LinkLabel();
      this.btnLastDay = new System.Windows.Forms.LinkLabel();
      this.btnLastWeek = new System.Windows.Forms.LinkLabel();
      this.btnThisYear = new System.Windows.Forms.LinkLabel();
      this.btnLastMonth = new System.Windows.Forms.LinkLabel();
      this.btnThisMonth = new System.Windows.Forms.LinkLabel();
      this.btnViewFast = new System.Windows.Forms.Button();
      this.monthCalendar = new System.Windows.Forms.MonthCalendar();
      this.tabPrecise = new System.Windows.Forms.TabPage();
      this.chkShortRefresh = new System.Windows.Forms.CheckBox();
      this.btnShortHistory = new System.Windows.Forms.LinkLabel();
      this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
      this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
      this.dateTimePickerStep = new System.Windows.Forms.DateTimePicker();
      this.lblTimeStep = new System.Windows.Forms.Label();
      this.btnView = new System.Windows.Forms.Button();
      this.lblFromDate = new System.Windows.Forms.Label();
      this.lblToDate = new System.Windows.Forms.Label();
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.mainStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripMain = new System.Windows.Forms.ToolStrip();
      this.btnPrint = new System.Windows.Forms.ToolStripDropDownButton();
      this.mnPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
      this.mnPageSetup = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCopy = new System.Windows.Forms.ToolStripButton();
      this.btnOriginalDimension = new System.Windows.Forms.ToolStripButton();
      this.btnSettings = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnExit = new System.Windows.Forms.ToolStripButton();
      this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnGraphSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.mnOriginalSize = new System.Windows.Forms.ToolStripMenuItem();
      this.mnAddToGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.mnShowOnlyGraph = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabFast.SuspendLayout();
      this.tabPrecise.SuspendLayout();
      this.statusStripMain.SuspendLayout();
      this.toolStripMain.SuspendLayout();
      this.contextMenuGraph.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.BottomToolStripPanelVisible = false;
      // 
      // toolStripContainer1.ContentPanel
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.panelGraph);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStripMain);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(684, 407);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.LeftToolStripPanelVisible = false;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.RightToolStripPanelVisible = false;
      this.toolStripContainer1.Size = new System.Drawing.Size(684, 461);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      // 
      // toolStripContainer1.TopToolStripPanel
      // 
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
      // 
      // panelGraph
      // 
      this.panelGraph.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelGraph.Location = new System.Drawing.Point(250, 0);
      this.panelGraph.Name = "panelGraph";
      this.panelGraph.Size = new System.Drawing.Size(434, 385);
      this.panelGraph.TabIndex = 4;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabFast);
      this.tabControl1.Controls.Add(this.tabPrecise);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(250, 385);
      this.tabControl1.TabIndex = 1;
      // 
      // tabFast
      // 
      this.tabFast.BackColor = System.Drawing.SystemColors.Control;
      this.tabFast.Controls.Add(this.checkBox1);
      this.tabFast.Controls.Add(this.btnLastHour);
      this.tabFast.Controls.Add(this.btnLastDay);
      this.tabFast.Controls.Add(this.btnLastWeek);
      this.tabFast.Controls.Add(this.btnThisYear);
      this.tabFast.Controls.Add(this.btnLastMonth);
      this.tabFast.Controls.Add(this.btnThisMonth);
      this.tabFast.Controls.Add(this.btnViewFast);
      this.tabFast.Controls.Add(this.monthCalendar);
      this.tabFast.Location = new System.Drawing.Point(4, 22);
      this.tabFast.Name = "tabFast";
      this.tabFast.Padding = new System.Windows.Forms.Padding(3);
      this.tabFast.Size = new System.Drawing.Size(242, 359);
      this.tabFast.TabIndex = 1;
      this.tabFast.Text = "tabFast";
      // 
      // checkBox1
      // 
      this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
      this.checkBox1.Location = new System.Drawing.Point(132, 299);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(91, 24);
      this.checkBox1.TabIndex = 0;
      this.checkBox1.Text = "test (repeat)";
      this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBox1.UseVisualStyleBackColor = true;
      this.checkBox1.Visible = false;
      // 
      // btnLastHour
      // 
      this.btnLastHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnLastHour.AutoSize = true;
      this.btnLastHour.Location = new System.Drawing.Point(8, 231);
      this.btnLastHour.Name = "btnLastHour";
      this.btnLastHour.Size = new System.Drawing.Size(61, 13);
      this.btnLastHour.TabIndex = 9;
      this.btnLastHour.TabStop = true;
      this.btnLastHour.Text = "txtLastHour";
      this.btnLastHour.Visible = false;
      this.btnLastHour.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLastHour_LinkClicked);
      // 
      // btnLastDay
      // 
      this.btnLastDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnLastDay.AutoSize = true;
      this.btnLastDay.Location = new System.Drawing.Point(8, 254);
      this.btnLastDay.Name = "btnLastDay";
      this.btnLastDay.Size = new System.Drawing.Size(57, 13);
      this.btnLastDay.TabIndex = 8;
      this.btnLastDay.TabStop = true;
      this.btnLastDay.Text = "txtLastDay";
      this.btnLastDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLastDay_LinkClicked);
      // 
      // btnLastWeek
      // 
      this.btnLastWeek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnLastWeek.AutoSize = true;
      this.btnLastWeek.Location = new System.Drawing.Point(8, 277);
      this.btnLastWeek.Name = "btnLastWeek";
      this.btnLastWeek.Size = new System.Drawing.Size(67, 13);
      this.btnLastWeek.TabIndex = 7;
      this.btnLastWeek.TabStop = true;
      this.btnLastWeek.Text = "txtLastWeek";
      this.btnLastWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLastWeek_LinkClicked);
      // 
      // btnThisYear
      // 
      this.btnThisYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnThisYear.AutoSize = true;
      this.btnThisYear.Location = new System.Drawing.Point(8, 343);
      this.btnThisYear.Name = "btnThisYear";
      this.btnThisYear.Size = new System.Drawing.Size(60, 13);
      this.btnThisYear.TabIndex = 6;
      this.btnThisYear.TabStop = true;
      this.btnThisYear.Text = "txtThisYear";
      this.btnThisYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnThisYear_LinkClicked);
      // 
      // btnLastMonth
      // 
      this.btnLastMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnLastMonth.AutoSize = true;
      this.btnLastMonth.Location = new System.Drawing.Point(8, 299);
      this.btnLastMonth.Name = "btnLastMonth";
      this.btnLastMonth.Size = new System.Drawing.Size(68, 13);
      this.btnLastMonth.TabIndex = 5;
      this.btnLastMonth.TabStop = true;
      this.btnLastMonth.Text = "txtLastMonth";
      this.btnLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnLastMonth_LinkClicked);
      // 
      // btnThisMonth
      // 
      this.btnThisMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnThisMonth.AutoSize = true;
      this.btnThisMonth.Location = new System.Drawing.Point(8, 321);
      this.btnThisMonth.Name = "btnThisMonth";
      this.btnThisMonth.Size = new System.Drawing.Size(68, 13);
      this.btnThisMonth.TabIndex = 4;
      this.btnThisMonth.TabStop = true;
      this.btnThisMonth.Text = "txtThisMonth";
      this.btnThisMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnThisMonth_LinkClicked);
      // 
      // btnViewFast
      // 
      this.btnViewFast.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnViewFast.Location = new System.Drawing.Point(84, 183);
      this.btnViewFast.Name = "btnViewFast";
      this.btnViewFast.Size = new System.Drawing.Size(75, 23);
      this.btnViewFast.TabIndex = 3;
      this.btnViewFast.Text = "mnView";
      this.btnViewFast.UseVisualStyleBackColor = true;
      this.btnViewFast.Click += new System.EventHandler(this.btnViewFast_Click);
      // 
      // monthCalendar
      // 
      this.monthCalendar.Location = new System.Drawing.Point(9, 9);
      this.monthCalendar.MaxSelectionCount = 31;
      this.monthCalendar.Name = "monthCalendar";
      this.monthCalendar.ShowTodayCircle = false;
      this.monthCalendar.TabIndex = 2;
      // 
      // tabPrecise
      // 
      this.tabPrecise.BackColor = System.Drawing.SystemColors.Control;
      this.tabPrecise.Controls.Add(this.chkShortRefresh);
      this.tabPrecise.Controls.Add(this.btnShortHistory);
      this.tabPrecise.Controls.Add(this.dateTimePickerTo);
      this.tabPrecise.Controls.Add(this.dateTimePickerFrom);
      this.tabPrecise.Controls.Add(this.dateTimePickerStep);
      this.tabPrecise.Controls.Add(this.lblTimeStep);
      this.tabPrecise.Controls.Add(this.btnView);
      this.tabPrecise.Controls.Add(this.lblFromDate);
      this.tabPrecise.Controls.Add(this.lblToDate);
      this.tabPrecise.Location = new System.Drawing.Point(4, 22);
      this.tabPrecise.Name = "tabPrecise";
      this.tabPrecise.Padding = new System.Windows.Forms.Padding(3);
      this.tabPrecise.Size = new System.Drawing.Size(242, 359);
      this.tabPrecise.TabIndex = 0;
      this.tabPrecise.Text = "tabPrecise";
      // 
      // chkShortRefresh
      // 
      this.chkShortRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.chkShortRefresh.AutoSize = true;
      this.chkShortRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkShortRefresh.Location = new System.Drawing.Point(8, 330);
      this.chkShortRefresh.Name = "chkShortRefresh";
      this.chkShortRefresh.Size = new System.Drawing.Size(110, 18);
      this.chkShortRefresh.TabIndex = 8;
      this.chkShortRefresh.Text = "chkRefreshData";
      this.chkShortRefresh.UseVisualStyleBackColor = true;
      this.chkShortRefresh.CheckedChanged += new System.EventHandler(this.chkShortRefresh_CheckedChanged);
      // 
      // btnShortHistory
      // 
      this.btnShortHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnShortHistory.AutoSize = true;
      this.btnShortHistory.Location = new System.Drawing.Point(6, 314);
      this.btnShortHistory.Name = "btnShortHistory";
      this.btnShortHistory.Size = new System.Drawing.Size(75, 13);
      this.btnShortHistory.TabIndex = 7;
      this.btnShortHistory.TabStop = true;
      this.btnShortHistory.Text = "txtShortHistory";
      this.btnShortHistory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnShortHistory_LinkClicked);
      // 
      // dateTimePickerTo
      // 
      this.dateTimePickerTo.Location = new System.Drawing.Point(8, 80);
      this.dateTimePickerTo.Name = "dateTimePickerTo";
      this.dateTimePickerTo.Size = new System.Drawing.Size(145, 20);
      this.dateTimePickerTo.TabIndex = 3;
      // 
      // dateTimePickerFrom
      // 
      this.dateTimePickerFrom.Location = new System.Drawing.Point(8, 31);
      this.dateTimePickerFrom.Name = "dateTimePickerFrom";
      this.dateTimePickerFrom.Size = new System.Drawing.Size(145, 20);
      this.dateTimePickerFrom.TabIndex = 1;
      // 
      // dateTimePickerStep
      // 
      this.dateTimePickerStep.CustomFormat = "";
      this.dateTimePickerStep.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.dateTimePickerStep.Location = new System.Drawing.Point(8, 129);
      this.dateTimePickerStep.MaxDate = new System.DateTime(1970, 1, 2, 0, 0, 0, 0);
      this.dateTimePickerStep.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
      this.dateTimePickerStep.Name = "dateTimePickerStep";
      this.dateTimePickerStep.ShowUpDown = true;
      this.dateTimePickerStep.Size = new System.Drawing.Size(145, 20);
      this.dateTimePickerStep.TabIndex = 5;
      this.dateTimePickerStep.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
      // 
      // lblTimeStep
      // 
      this.lblTimeStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblTimeStep.Location = new System.Drawing.Point(8, 110);
      this.lblTimeStep.Name = "lblTimeStep";
      this.lblTimeStep.Size = new System.Drawing.Size(146, 23);
      this.lblTimeStep.TabIndex = 6;
      this.lblTimeStep.Text = "lblTimeStep";
      this.lblTimeStep.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // btnView
      // 
      this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnView.Location = new System.Drawing.Point(78, 155);
      this.btnView.Name = "btnView";
      this.btnView.Size = new System.Drawing.Size(75, 23);
      this.btnView.TabIndex = 4;
      this.btnView.Text = "mnView";
      this.btnView.UseVisualStyleBackColor = true;
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      // 
      // lblFromDate
      // 
      this.lblFromDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblFromDate.Location = new System.Drawing.Point(8, 13);
      this.lblFromDate.Name = "lblFromDate";
      this.lblFromDate.Size = new System.Drawing.Size(145, 23);
      this.lblFromDate.TabIndex = 0;
      this.lblFromDate.Text = "lblFromDate";
      this.lblFromDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // lblToDate
      // 
      this.lblToDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblToDate.Location = new System.Drawing.Point(8, 61);
      this.lblToDate.Name = "lblToDate";
      this.lblToDate.Size = new System.Drawing.Size(146, 23);
      this.lblToDate.TabIndex = 2;
      this.lblToDate.Text = "lblToDate";
      this.lblToDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // statusStripMain
      // 
      this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainStatusBar,
            this.lblStatus});
      this.statusStripMain.Location = new System.Drawing.Point(0, 385);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(684, 22);
      this.statusStripMain.TabIndex = 0;
      this.statusStripMain.Text = "statusStrip1";
      // 
      // mainStatusBar
      // 
      this.mainStatusBar.Name = "mainStatusBar";
      this.mainStatusBar.Size = new System.Drawing.Size(0, 17);
      this.mainStatusBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = false;
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(250, 17);
      this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripMain
      // 
      this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
      this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnCopy,
            this.btnOriginalDimension,
            this.btnSettings,
            this.toolStripSeparator1,
            this.btnExit});
      this.toolStripMain.Location = new System.Drawing.Point(3, 0);
      this.toolStripMain.Name = "toolStripMain";
      this.toolStripMain.Size = new System.Drawing.Size(338, 54);
      this.toolStripMain.TabIndex = 0;
      this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
      // 
      // btnPrint
      // 
      this.btnPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnPrintPreview,
            this.mnPageSetup});
      this.btnPrint.Image = global::CydevioAsistent.Resources.print;
      this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(63, 51);
      this.btnPrint.Text = "btnPrint";
      this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // mnPrintPreview
      // 
      this.mnPrintPreview.Name = "mnPrintPreview";
      this.mnPrintPreview.Size = new System.Drawing.Size(158, 22);
      this.mnPrintPreview.Text = "mnPrintPreview";
      this.mnPrintPreview.Click += new System.EventHandler(this.mnPrintPreview_Click);
      // 
      // mnPageSetup
      // 
      this.mnPageSetup.Name = "mnPageSetup";
      this.mnPageSetup.Size = new System.Drawing.Size(158, 22);
      this.mnPageSetup.Text = "mnPageSetup";
      this.mnPageSetup.Click += new System.EventHandler(this.mnPageSetup_Click);
      // 
      // btnCopy
      // 
      this.btnCopy.Image = global::CydevioAsistent.Resources.copy;
      this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Size = new System.Drawing.Size(57, 51);
      this.btnCopy.Text = "btnCopy";
      this.btnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // btnOriginalDimension
      // 
      this.btnOriginalDimension.Image = global::CydevioAsistent.Resources._06_zoom;
      this.btnOriginalDimension.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnOriginalDimension.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnOriginalDimension.Name = "btnOriginalDimension";
      this.btnOriginalDimension.Size = new System.Drawing.Size(91, 51);
      this.btnOriginalDimension.Text = "mnOriginalSize";
      this.btnOriginalDimension.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // btnSettings
      // 
      this.btnSettings.Image = global::CydevioAsistent.Resources._08_settings;
      this.btnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnSettings.Name = "btnSettings";
      this.btnSettings.Size = new System.Drawing.Size(71, 51);
      this.btnSettings.Text = "btnSettings";
      this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
      // 
      // btnExit
      // 
      this.btnExit.Image = global::CydevioAsistent.Resources._09_exit;
      this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnExit.Name = "btnExit";
      this.btnExit.Size = new System.Drawing.Size(47, 51);
      this.btnExit.Text = "btnExit";
      this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // 
      // contextMenuGraph
      // 
      this.contextMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphSettings,
            this.mnOriginalSize,
            this.mnAddToGroup,
            this.toolStripMenuItem1,
            this.mnShowOnlyGraph});
      this.contextMenuGraph.Name = "contextMenuGraph";
      this.contextMenuGraph.Size = new System.Drawing.Size(179, 98);
      this.contextMenuGraph.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuGraph_Opening);
      // 
      // mnGraphSettings
      // 
      this.mnGraphSettings.Name = "mnGraphSettings";
      this.mnGraphSettings.Size = new System.Drawing.Size(178, 22);
      this.mnGraphSettings.Text = "mnGraphSettings";
      this.mnGraphSettings.Click += new System.EventHandler(this.mnGraphSettings_Click);
      // 
      // mnOriginalSize
      // 
      this.mnOriginalSize.Name = "mnOriginalSize";
      this.mnOriginalSize.Size = new System.Drawing.Size(178, 22);
      this.mnOriginalSize.Text = "mnOriginalSize";
      this.mnOriginalSize.Click += new System.EventHandler(this.mnOriginalSize_Click);
      // 
      // mnAddToGroup
      // 
      this.mnAddToGroup.Name = "mnAddToGroup";
      this.mnAddToGroup.Size = new System.Drawing.Size(178, 22);
      this.mnAddToGroup.Text = "mnAddToGroup";
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(175, 6);
      // 
      // mnShowOnlyGraph
      // 
      this.mnShowOnlyGraph.CheckOnClick = true;
      this.mnShowOnlyGraph.Name = "mnShowOnlyGraph";
      this.mnShowOnlyGraph.Size = new System.Drawing.Size(178, 22);
      this.mnShowOnlyGraph.Text = "mnShowOnlyGraph";
      this.mnShowOnlyGraph.CheckedChanged += new System.EventHandler(this.mnShowOnlyGraph_CheckedChanged);
      // 
      // GraphDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(684, 461);
      this.Controls.Add(this.toolStripContainer1);
      this.Name = "GraphDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "GraphDialog";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphDialog_FormClosing);
      this.Shown += new System.EventHandler(this.GraphDialog_Shown);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.ContentPanel.PerformLayout();
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabFast.ResumeLayout(false);
      this.tabFast.PerformLayout();
      this.tabPrecise.ResumeLayout(false);
      this.tabPrecise.PerformLayout();
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.toolStripMain.ResumeLayout(false);
      this.toolStripMain.PerformLayout();
      this.contextMenuGraph.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel mainStatusBar;
    private System.Windows.Forms.ToolStrip toolStripMain;
    private System.Windows.Forms.ToolStripButton btnOriginalDimension;
    private System.Windows.Forms.ToolStripButton btnCopy;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton btnExit;
    private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
    private System.Windows.Forms.Label lblFromDate;
    private System.Windows.Forms.DateTimePicker dateTimePickerTo;
    private System.Windows.Forms.Label lblToDate;
    private System.Windows.Forms.Panel panelGraph;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPrecise;
    private System.Windows.Forms.TabPage tabFast;
    private System.Windows.Forms.LinkLabel btnThisMonth;
    private System.Windows.Forms.Button btnViewFast;
    private System.Windows.Forms.MonthCalendar monthCalendar;
    private System.Windows.Forms.DateTimePicker dateTimePickerStep;
    private System.Windows.Forms.Button btnView;
    private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    private System.Windows.Forms.Label lblTimeStep;
    private System.Windows.Forms.LinkLabel btnThisYear;
    private System.Windows.Forms.LinkLabel btnLastMonth;
    private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
    private System.Windows.Forms.ToolStripMenuItem mnGraphSettings;
    private System.Windows.Forms.ToolStripMenuItem mnOriginalSize;
    private System.Windows.Forms.LinkLabel btnShortHistory;
    private System.Windows.Forms.CheckBox chkShortRefresh;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mnShowOnlyGraph;
    private System.Windows.Forms.ToolStripButton btnSettings;
    private System.Windows.Forms.ToolStripMenuItem mnAddToGroup;
    private System.Windows.Forms.ToolStripDropDownButton btnPrint;
    private System.Windows.Forms.ToolStripMenuItem mnPrintPreview;
    private System.Windows.Forms.ToolStripMenuItem mnPageSetup;
    private System.Windows.Forms.LinkLabel btnLastWeek;
    private System.Windows.Forms.LinkLabel btnLastHour;
    private System.Windows.Forms.LinkLabel btnLastDay;
    /// <summary>
    /// Hidden repeat toggle that the three-argument LoadData polls between loads.
    /// </summary>
    private System.Windows.Forms.CheckBox checkBox1;

    #endregion

  }
}

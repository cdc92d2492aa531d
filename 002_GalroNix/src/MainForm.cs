/*
 * Main editor window of the application. It keeps one open solution in the static ActualSolution
 * and turns menu, toolbar, keyboard, mouse and tool-window events into edits on that solution's
 * active level. Mouse handlers convert the cursor to unzoomed level coordinates, then select,
 * drag, place components or grabs, or start a rectangle selection. Each edit pushes an UndoStep
 * onto a stack capped at UNDO_DEPTH, and ProcessUndo reverses the newest step. New, open, close
 * and exit all pass through AskForSave first, and undoStack and lastSelectedList exist only once a
 * solution has been created or opened. UpdateUI resyncs enabled states, canvas size and status bar
 * after most changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing;
using ObdeNia;
using ObdeNia.Undo;
using ObdeNia.Solution;
using ObdeNia.Compiler;
using ObdeNia.Clipboard;
using ObdeNia.UI;
using ObdeNia.ErroLogger;

namespace GalroNix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Cap on undo history. AddUndoStep removes the oldest step as soon as the stack holds more
        /// than this, so at most 20 steps remain.
        /// </summary>
        private const int UNDO_DEPTH = 20;

        /// <summary>
        /// Win32 message number sent when the application gains or loses activation; handled in
        /// WndProc.
        /// </summary>
        private const int WM_ACTIVATEAPP = 0x001C;
        /// <summary>
        /// Win32 message number a clipboard viewer receives when the clipboard content changes.
        /// WndProc passes it on to nextClipboardViewer after handling it.
        /// </summary>
        private const int WM_DRAWCLIPBOARD = 0x0308;
        /// <summary>
        /// Win32 message number sent to clipboard viewers when a window leaves the viewer chain.
        /// </summary>
        private const int WM_CHANGECBCHAIN = 0x030D;

        /// <summary>
        /// Floating tool window. Its Operation property decides what a left click on the canvas
        /// does, and its OnToolBoxOperation event arrives in toolBox_OnToolBoxOperation.
        /// </summary>
        private ToolBoxWindow toolBox;
        /// <summary>
        /// Tree of levels and components. Its events call back into SelectComponent, EditComponent,
        /// SelectLevel and EditLevel, so choices made in the tree run through the same code as the
        /// canvas.
        /// </summary>
        private ObjectInspectorWindow objectInspBox;
        /// <summary>
        /// Owned floating window, shown at start; its bounds and visibility are saved and restored
        /// with the workspace settings.
        /// </summary>
        private VariablesWindow variablesBox;

        /// <summary>
        /// The single open grab editor, or null. It is set on opening and cleared by either of its
        /// two close events; while it is non-null, MainForm_FormClosing refuses to close the form.
        /// </summary>
        private GrabEditorWindow grabEditorWindow = null;

        /// <summary>
        /// Undo history with the newest step at the end. It is null until NewSolution or
        /// OpenSolution creates it, which is why UpdateUI checks it before use.
        /// </summary>
        private List<UndoStep> undoStack;

        /// <summary>
        /// The selection last written into an undo Select step. SelectionToUndo compares against it
        /// to skip duplicate steps; UpdateComponentMenu and PasteComponentList also reset it.
        /// </summary>
        private List<CydevioComponent> lastSelectedList;
        /// <summary>
        /// Component returned by the last point click or flip-select. It is read by the status bar,
        /// by the align commands as their reference and by the component properties item.
        /// </summary>
        private CydevioComponent lastSelectedComponent;
        /// <summary>
        /// Unzoomed level point where a right-click menu was opened; the context-menu paste places
        /// components there.
        /// </summary>
        private Point componentMenuPosition;
        /// <summary>
        /// Handle of the next window in the clipboard viewer chain. It comes from
        /// SetClipboardViewer and is replaced when WM_CHANGECBCHAIN reports that this very window
        /// left the chain.
        /// </summary>
        private IntPtr nextClipboardViewer;
        /// <summary>
        /// The one open solution, or null when none is open. It is static, so it is shared by every
        /// instance of the form.
        /// </summary>
        public static CydevioSolution ActualSolution;
        /// <summary>
        /// The only build window kept. ShowNewBuildDialog closes it before creating a new one.
        /// </summary>
        private BuildDialog BuildDialog = null;
        // In /build mode the compiler messages are written here as well; null in the designer.
        private TextWriter buildLog = null;
        /// <summary>
        /// Result of the last mnBuildAll_Click run; OpenSolutionAndBuild returns it.
        /// </summary>
        private bool buildSucceeded;
        /// <summary>
        /// When true, UpdateToolWindows returns without touching the toolbox or the inspector.
        /// </summary>
        private bool PreventUpdate = false;
        /// <summary>
        /// Role used when drawing the level and when calling SetViewable. RuntimePreview toggles it
        /// between Architect and User.
        /// </summary>
        private AccessRole PreviewRole = AccessRole.Architect;
        /// <summary>
        /// Counts the mouse-move events of the current left drag and is reset to zero on mouse up.
        /// Trace of a drag: event one only raises it to 1, event two records the move undo step,
        /// event three does nothing, and components move only from event four on, so a slightly
        /// shaky click moves nothing. MoveComponentExact also reads a zero value to record one undo
        /// step for a run of Alt+arrow nudges.
        /// </summary>
        private int _moveIndex = 0;

        /// <summary>
        /// Rubber-band rectangle. It starts on a left click on empty canvas, follows the drag and
        /// becomes a selection on mouse up.
        /// </summary>
        private RectangleSelection _rectSelection = new RectangleSelection();

        /// <summary>
        /// The order of steps matters. Reading Handle creates the window so that it can join the
        /// clipboard viewer chain, and this happens before InitializeComponent, so clipboard
        /// messages can reach UpdateClipboard while the buttons are still null. The three tool
        /// windows are created and shown before the designer controls exist.
        /// </summary>
        public MainForm()
        {
            new ErrorLog();   

            // SetClipboardViewer takes and returns window handles as int here. The handle it
            // returns is the next viewer, to which WM_DRAWCLIPBOARD and WM_CHANGECBCHAIN are
            // forwarded.
            nextClipboardViewer = (IntPtr)NativeCalls.SetClipboardViewer((int)this.Handle);
            // Wheel events on the form zoom or scroll the canvas; see mainForm_MouseWheel.
            this.MouseWheel += mainForm_MouseWheel;
            // The temporary file system set up here is released in MainForm_FormClosing when the
            // user does not cancel.
            TempFileSystem.Init();

            toolBox = new ToolBoxWindow();
            // The toolbox reports actions that run at once (delete, rotate, mirror, external
            // component) and placement modes that change the canvas cursor.
            toolBox.OnToolBoxOperation += new ToolBoxWindow.ToolBoxOperation(toolBox_OnToolBoxOperation);
            toolBox.Owner = this;
            toolBox.Show();

            objectInspBox = new ObjectInspectorWindow();
            // Selecting or editing from the inspector goes through the same methods as the canvas,
            // so the selection is recorded for undo in the same way.
            objectInspBox.OnSelectComponent += new ObjectInspectorWindow.SelectComponentEvent(SelectComponent);
            objectInspBox.OnEditComponent += new ObjectInspectorWindow.EditComponentEvent(EditComponent);
            objectInspBox.OnSelectLevel += new ObjectInspectorWindow.SelectLevelEvent(SelectLevel);
            objectInspBox.OnEditLevel += new ObjectInspectorWindow.EditLevelEvent(EditLevel);
            objectInspBox.Owner = this;
            objectInspBox.Show();

            variablesBox = new VariablesWindow();
            variablesBox.Owner = this;
            variablesBox.Show();

            // LocalizeMe must run after InitializeComponent because it rewrites the texts of the
            // items created there.
            InitializeComponent();
            LocalizeMe();

            // The toolbox starts in pointer mode.
            toolBox.btnPointer.Checked = true;

            // With no solution yet, this disables the project-only commands and the canvas.
            UpdateUI();
        }

        /// <summary>
        /// Designer texts are keys such as "mnFile" that Loc replaces. The two context menus and
        /// the four toolstrips are passed to Loc separately, and the title is then set to the
        /// product name, so it is always that name.
        /// </summary>
        private void LocalizeMe() {
            Loc.LocalizeForm(this);
            Loc.LocalizeMenuStrip(componentContextMenu.Items);
            Loc.LocalizeMenuStrip(canvasContextMenu.Items);
            
            Loc.LocalizeToolStrip(toolStripMain.Items);
            Loc.LocalizeToolStrip(toolStripLevel.Items);
            Loc.LocalizeToolStrip(toolStripBus.Items);
            Loc.LocalizeToolStrip(toolStripBranch.Items);

            this.Text = Application.ProductName;
        }

        /// <summary>
        /// Three window messages are handled before normal processing; base.WndProc still runs for
        /// every message, these included.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_ACTIVATEAPP:
                    // WParam is 1 on activation, so this branch runs when the application is being
                    // deactivated.
                    if (((int)m.WParam) != 1)
                        VisibleToolBox(false);
                    break;
                // Paste commands are refreshed first, then the message goes to the next viewer so
                // the rest of the chain also learns of the change.
                case WM_DRAWCLIPBOARD:
                    UpdateClipboard();
                    NativeCalls.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                case WM_CHANGECBCHAIN:
                    // When a clipboard viewer window is removed from the clipboard viewer chain, 
                    // it receives the WM_CHANGECBCHAIN message. The wParam parameter is the handle of the window being removed. 
                    // The lParam parameter is the handle of the next window in the chain.
                    // We keep the handle of the next window in nextClipboardViewer so that we can pass messages along 
                    // down the chain.
                    if (m.WParam == nextClipboardViewer)
                        nextClipboardViewer = m.LParam;
                    else
                        NativeCalls.SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
            }
            
            base.WndProc(ref m);
        }

        /// <summary>
        /// Window layout, toolbar positions and the recent-projects list are restored before the
        /// first UI refresh.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            LoadWorkspaceSettings();
            UpdateUI();
        }

        /// <summary>
        /// While the grab editor is open, closing is always cancelled. Otherwise Yes saves, puts
        /// the project in the recent list, writes the workspace settings and frees the temporary
        /// files; No does the same without saving; Cancel keeps the form open. With no solution
        /// open, AskForSave returns No, so closing only saves the settings.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (grabEditorWindow != null) {
                e.Cancel = true;
            }
            else
            {
                switch (AskForSave())
                {
                    case DialogResult.Yes:
                        SaveSolution();
                        // The recent-projects path is rebuilt as SolutionPath + separator + Name +
                        // ".cydevio", the same form SaveSolution uses. Both must produce identical
                        // strings, or the list gets duplicate entries.
                        UpdateRecentProjectsMenu(ActualSolution.SolutionPath + Path.DirectorySeparatorChar + ActualSolution.Name + ".cydevio");
                        SaveWorkspaceSettings();
                        TempFileSystem.Free();
                        break;
                    case DialogResult.No:
                        SaveWorkspaceSettings();
                        TempFileSystem.Free();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Zoom applies only when Ctrl is the only modifier, since ModifierKeys must equal Control
        /// exactly. The event is passed on so that the zoom keeps the point under the mouse fixed.
        /// Without Ctrl, the wheel delta is scaled by the current zoom and negated before the
        /// canvas scrolls.
        /// </summary>
        private void mainForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                if (e.Delta < 0) ZoomOut(e);
                else if (e.Delta > 0) ZoomIn(e);
            }
            else
            {
                mainCanvas.ScrollVertically(-Zoom.Instance.Calc(e.Delta));
            }
        }

        /// <summary>
        /// Refreshing on resize also updates the sizing grip, which is hidden while the form is
        /// maximized.
        /// </summary>
        private void mainForm_Resize(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys first, and focus moves to the canvas. Alt+arrow
        /// nudges the selection by one unit, Ctrl+Left/Right steps through levels, and Ctrl with
        /// numpad plus or minus zooms around the centre of the viewport because no mouse event is
        /// passed.
        /// </summary>
        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            mainCanvas.Canvas.Focus();
            if (e.KeyCode == Keys.Left && e.Alt) MoveComponentExact(Sides.Left);
            else if (e.KeyCode == Keys.Right && e.Alt) MoveComponentExact(Sides.Right);
            else if (e.KeyCode == Keys.Up && e.Alt) MoveComponentExact(Sides.Up);
            else if (e.KeyCode == Keys.Down && e.Alt) MoveComponentExact(Sides.Down);
            if (e.KeyCode == Keys.Left && e.Control) NavigateLevel(NavigationDirection.Previous);
            if (e.KeyCode == Keys.Right && e.Control) NavigateLevel(NavigationDirection.Next);
            if (e.KeyCode == Keys.Add && e.Control) ZoomIn();
            if (e.KeyCode == Keys.Subtract && e.Control) ZoomOut();
        }

        /// <summary>
        /// Painting happens only with a solution open: the level background first, then the
        /// components drawn for the preview role, then the rubber band on top.
        /// </summary>
        private void mainCanvas_CanvasPaint(object sender, PaintEventArgs e)
        {
            if (ActualSolution != null)
            {
                mainCanvas.Canvas.BackColor = ActualSolution.ActiveLevel.BgColor;
                ActualSolution.ActiveLevel.Draw(e.Graphics,PreviewRole);
                if (_rectSelection.Enabled) _rectSelection.Draw(e.Graphics);
            }
        }

        /// <summary>
        /// Cur is the cursor position in unzoomed level coordinates, read from the cursor and not
        /// from e. kc is the component under it, taken before any selection changes.
        /// </summary>
        private void mainCanvas_CanvasMouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();

            Point Cur = PositionOnCanvas();
            CydevioComponent kc = ActualSolution.ActiveLevel.GetComponentAt(Cur);
            if (e.Button == MouseButtons.Left)
            {
                // Placing a component: AddComponent opens its dialog, the component at Cur is
                // selected, and the tool falls back to Select with the normal cursor.
                if (toolBox.Operation == ToolBoxWindow.Operations.PutComponent)
                {
                    AddComponent(Cur);
                    SelectComponent(Cur, false);
                    toolBox.Operation = ToolBoxWindow.Operations.Select;
                    mainCanvas.Canvas.Cursor = Cursors.Default;
                }
                else if (toolBox.Operation == ToolBoxWindow.Operations.PutGrab)
                {
                    // For a grab, the selection step is taken before PutGrab adds the grab's
                    // components at Cur.
                    SelectComponent(Cur, false);
                    PutGrab(Cur);
                    toolBox.Operation = ToolBoxWindow.Operations.Select;
                    mainCanvas.Canvas.Cursor = Cursors.Default;
                }
                else
                {
                    if (kc != null)
                    {
                        // With Ctrl held, the clicked component's selection is flipped and the
                        // others keep theirs. Without Ctrl, the multiselect flag equals the
                        // component's own selection state. Clicking an already selected component
                        // therefore keeps the whole group selected for a drag, while clicking an
                        // unselected one selects it alone.
                        var multiSel = MultiSelect();
                        if (multiSel) FlipSelectComponent(Cur, true);
                        else SelectComponent(Cur, kc.Base.IsSelected | multiSel);
                    }
                    else
                        _rectSelection.StartSelection(Cur);
                }
            } 
            else if (e.Button == MouseButtons.Right)
            {
                // Right click keeps the current selection when the component under it is already
                // selected or Ctrl is held. On empty canvas SelectComponent runs with the Ctrl
                // state. Which menu opens then depends on whether a component lies at Cur.
                if (kc != null) SelectComponent(Cur, kc.Base.IsSelected || MultiSelect());
                else SelectComponent(Cur, MultiSelect());

                ShowCanvasContextMenu(Cur);
            }
            UpdateUI();
        }

        private void mainCanvas_CanvasMouseMove(object sender, MouseEventArgs e)
        {
            Point Cur = PositionOnCanvas();
            // With the left button down, a drag either stretches the rubber band or moves the
            // selection, and the canvas is repainted after each event.
            if (e.Button == MouseButtons.Left)
            {
                if (_rectSelection.Enabled)
                    _rectSelection.EndPoint = Cur;
                else
                {
                    mainCanvas.Canvas.Cursor = Cursors.SizeAll;

                    if (_moveIndex > 2)
                        MoveComponent(Cur);
                    else if (_moveIndex == 1) 
                    {
                        // If the press pushed a Select step, that step is dropped, so undoing a
                        // click-and-drag restores the positions in a single step. The move step
                        // holds copies of the selected components taken before any movement.
                        UndoStep step = new UndoStep(UndoSteps.MoveComponent);
                        UndoStep lastStep = LastUndoStep();
                        if (lastStep != null && lastStep.Step == UndoSteps.Select) RemoveUndoStep();

                        CopySelectedToUndo(step,UndoOperations.Move);
                        
                        AddUndoStep(step);
                    }
                    _moveIndex++;
                }
                CanvasRepaint();
            }
            // The coordinates in the status bar follow every move, with or without a button
            // pressed.
            UpdateCoordsStatus(Cur);
        }

        /// <summary>
        /// On left release, a rubber band becomes a selection that Ctrl adds to the existing one.
        /// The drag counter resets so that the next drag records a new undo step, and the level's
        /// full rectangle, from the origin to its Size, is passed to its ShowOffSightComponent.
        /// </summary>
        private void mainCanvas_CanvasMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_rectSelection.Enabled)
                {
                    var Cur = PositionOnCanvas();
                    _rectSelection.StopSelection(Cur);
                    SelectComponents(_rectSelection.Selection, MultiSelect());
                }
                _moveIndex = 0;
                ShowOffSightComponent();
            }
            mainCanvas.Canvas.Cursor = Cursors.Default;
            UpdateUI();
        }

        /// <summary>
        /// Double click opens the edit dialog for the component at the cursor, if there is one.
        /// </summary>
        private void mainCanvas_CanvasDoubleClick(object sender, EventArgs e)
        {
            this.Focus();
            Point Cur = PositionOnCanvas();
            EditComponent(Cur);
        }

        /// <summary>
        /// Placement modes show a cross cursor until the next left click on the canvas places the
        /// item. Delete, rotate, mirror and external component act at once, on the current
        /// selection or through a file dialog.
        /// </summary>
        private void toolBox_OnToolBoxOperation(ToolBoxWindow.Operations operation)
        {
            if (operation == ToolBoxWindow.Operations.PutComponent || operation == ToolBoxWindow.Operations.PutGrab) mainCanvas.Canvas.Cursor = Cursors.Cross;
            else mainCanvas.Canvas.Cursor = Cursors.Default;

            switch (operation) {
                case ToolBoxWindow.Operations.Delete:
                    RemoveComponentDialog(true);
                    break;
                case ToolBoxWindow.Operations.Rotate:
                    RotateComponent();
                    break;
                case ToolBoxWindow.Operations.Mirror:
                    MirrorComponent();
                    break;
                case ToolBoxWindow.Operations.ExternalComponent:
                    AddExternalComponent();
                    break;
            }
        }

        private void mnNewFile_Click(object sender, EventArgs e)
        {
            NewSolution();
        }

        private void mnSaveFile_Click(object sender, EventArgs e)
        {
            SaveSolution();
        }

        private void mnOpenFile_Click(object sender, EventArgs e)
        {
            OpenSolution();
        }

        private void mnCloseFile_Click(object sender, EventArgs e)
        {
            CloseSolution();
        }

        /// <summary>
        /// A copy is saved under the template folder, with the project name as the default file
        /// name; ActualSolution stays open as before.
        /// </summary>
        private void mnExportTemplate_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = Glob.TemplatePath;
            saveFileDialog1.FileName = ActualSolution.Name + ".cydevio";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ActualSolution.SaveToFile(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// After a successful export the solution is marked changed and the message shows the major
        /// version with three digits, for example 7 as "007".
        /// </summary>
        private void mnExportVersion_Click(object sender, EventArgs e)
        {
            if (ActualSolution.ExportAsVersion())
            {
                ActualSolution.IsChanged = true;
                UpdateUI();
                MessageBox.Show(string.Format(Loc.W("msgVersionExported"),ActualSolution.Version.Major.ToString("000")), Loc.W("txtMessage"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void mnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recent items read "N: path", where N is a single digit from 0 to 9 because
        /// UpdateRecentProjectsMenu stops at ten. Substring(3) drops the "N: " prefix, so "2:
        /// proj.cydevio" yields "proj.cydevio". Cancel in the save prompt opens nothing, and the
        /// file opens without the append prompt and without moving to the top of the list.
        /// </summary>
        private void mnRecentProject_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            string file = mi.Text.Substring(3);
            if (File.Exists(file))
            {
                switch (AskForSave())
                {
                    case DialogResult.Yes:
                        SaveSolution();
                        OpenSolution(file, false);
                        break;
                    case DialogResult.No:
                        OpenSolution(file, false);
                        break;
                }
            }
            else MessageBox.Show(Loc.W("errMsgFileNotExists") + Environment.NewLine + file, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void mnDelete_Click(object sender, EventArgs e)
        {
            RemoveComponentDialog(true);
        }

        private void mnUndo_Click(object sender, EventArgs e)
        {
            ProcessUndo();
        }

        private void mnRotate_Click(object sender, EventArgs e)
        {
            RotateComponent();
        }

        private void mnMirror_Click(object sender, EventArgs e) {
            MirrorComponent();
        }

        /// <summary>
        /// Select-all marks every component on the active level and records no undo step.
        /// </summary>
        private void mnSelectAll_Click(object sender, EventArgs e)
        {
            ActualSolution.ActiveLevel.SetSelectionOnComponents(true);
            CanvasRepaint();
        }

        private void mnCut_Click(object sender, EventArgs e)
        {
            CopyComponent(true);
        }

        private void mnCopy_Click(object sender, EventArgs e)
        {
            CopyComponent(false);
        }

        /// <summary>
        /// Pastes at the current mouse position in level coordinates; the context-menu variant uses
        /// componentMenuPosition instead.
        /// </summary>
        private void mnPaste_Click(object sender, EventArgs e)
        {
            PasteComponent(PositionOnCanvas());
        }

        private void mnExportGrab_Click(object sender, EventArgs e)
        {
            ExportGrab();
        }

        private void mnPasteContext_Click(object sender, EventArgs e)
        {
            PasteComponent(this.componentMenuPosition);
        }

        private void mnToolBox_Click(object sender, EventArgs e)
        {
            toolBox.Show();
        }

        private void mnObjectInspector_Click(object sender, EventArgs e)
        {
            objectInspBox.Show();
        }

        private void mnVariablesWindows_Click(object sender, EventArgs e)
        {
            variablesBox.Show();
        }

        /// <summary>
        /// Only one grab editor exists at a time, and a second request just focuses it. Both close
        /// events clear the field, so FormClosing can go ahead afterwards.
        /// </summary>
        private void GrabEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grabEditorWindow == null)
            {
                grabEditorWindow = new GrabEditorWindow();
                grabEditorWindow.Owner = this;
                grabEditorWindow.FormClosed += (o2, e2) => grabEditorWindow = null;
                grabEditorWindow.FormClosed2 += () => grabEditorWindow = null;
                grabEditorWindow.Show();
            }
            else
                grabEditorWindow.Focus();
        }

        private void mnRuntimePreview_Click(object sender, EventArgs e)
        {
            RuntimePreview();
        }

        private void mnLevelAdd_Click(object sender, EventArgs e)
        {
            AddLevel();
        }

        private void mnLevelRemove_Click(object sender, EventArgs e)
        {
            RemoveLevel();
        }

        private void mnLevelProperties_Click(object sender, EventArgs e)
        {
            // Edits the active level by name. The level does not change, so EditLevel has nothing
            // to restore afterwards.
            EditLevel(ActualSolution.ActiveLevel.Name);
        }

        private void btnBus_Click(object sender, EventArgs e)
        {
            ShowBusDialog();
        }

        private void btnBranch_Click(object sender, EventArgs e)
        {
            ShowBranchDialog();
        }

        private void mnImageLibrary_Click(object sender, EventArgs e)
        {
            ShowImageLibrary();
        }

        private void mnColorLibrary_Click(object sender, EventArgs e)
        {
            ShowColorLibrary();
        }

        private void mnZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void mnZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void mnOriginalSize_Click(object sender, EventArgs e)
        {
            ZoomOriginal();
        }

        /// <summary>
        /// On OK the solution is marked changed. UpdateZoom then resizes the canvas from the active
        /// level size and the current zoom.
        /// </summary>
        private void mnProjectProperties_Click(object sender, EventArgs e)
        {
            ProjectDialog pd = new ProjectDialog(ActualSolution);
            if (pd.ShowDialog() == DialogResult.OK)
            {
                ActualSolution.IsChanged = true;
                UpdateUI();
                UpdateZoom();
            }
        }

        /// <summary>
        /// Closes any earlier build window, so at most one is open. The new window gets the form's
        /// SelectComponent and EditComponent handlers, and its rebuild hook reruns the full build.
        /// </summary>
        private BuildDialog ShowNewBuildDialog()
        {
            if (BuildDialog != null) BuildDialog.Close();

            BuildDialog = new BuildDialog(SelectComponent, EditComponent);
            BuildDialog.rebuild = () => mnBuildAll_Click(null, null);
            BuildDialog.Owner = this;

            BuildDialog.Show();
            return BuildDialog;
        }

        /// <summary>
        /// Compiles only; the messages go to the new build window.
        /// </summary>
        private void mnCompile_Click(object sender, EventArgs e)
        {
            BuildDialog buildDialog = ShowNewBuildDialog();
            CydevioCompiler.Compile(ActualSolution, buildDialog.WriteCompileMessage);
        }

        /// <summary>
        /// Addresses are assigned only if the compile succeeds.
        /// </summary>
        private void mnGiveAddress_Click(object sender, EventArgs e)
        {
            BuildDialog buildDialog = ShowNewBuildDialog();
            if (CydevioCompiler.Compile(ActualSolution, buildDialog.WriteCompileMessage)) CydevioCompiler.GiveAddress(ActualSolution, buildDialog.WriteCompileMessage);
        }

        /// <summary>
        /// The reset runs only after a Yes to the warning.
        /// </summary>
        private void mnResetAddress_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show(Loc.W("questionResetAddress"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) CydevioCompiler.ResetAddress(ActualSolution);
        }

        /// <summary>
        /// The solution is saved first. Messages go to the build window and, when buildLog is set,
        /// also to the log as one tab-separated line of Type, Level, Component and Description.
        /// </summary>
        private void mnBuildAll_Click(object sender, EventArgs e)
        {
            SaveSolution();
            BuildDialog buildDialog = ShowNewBuildDialog();
            Action<CompilerMessage> write = buildDialog.WriteCompileMessage;
            if (buildLog != null) write += m => buildLog.WriteLine("{0}\t{1}\t{2}\t{3}", m.Type, m.Level, m.Component, m.Description);
            // msgMaker wraps the sink so that each message's Component is prefixed with a
            // project's preposition and a space. Prefix "A" and component "X1" give "A X1"; an
            // empty prefix leaves "X1".
            Func<string, Action<CompilerMessage>> msgMaker = prep => (CompilerMessage cm) =>
                write(new CompilerMessage(cm.Description)
                {
                    Component = (string.IsNullOrEmpty(prep) ? "" : prep + " ") + cm.Component,
                    Level = cm.Level,
                    Type = cm.Type
                });

            // A project is built by the chain Compile, GiveAddress, ExportBinary, which stops at
            // the first false. A request message with the project name opens each run, and a
            // failed run ends with a failure message.
            Func<CydevioSolution, Action<CompilerMessage>, bool> buildAll = (sol,msg) => {
                msg(new CompilerMessage("Sestavení projektu \""+sol.Name+"\".") { Type = CMType.Request });

                if (CydevioCompiler.Compile(sol, msg)
                    && CydevioCompiler.GiveAddress(sol, msg)
                    && CydevioCompiler.ExportBinary(sol, msg)) return true;
                else
                {
                    msg(new CompilerMessage("Projekt \"" + sol.Name + "\" se nepodařilo sestavit!"));
                    return false;
                }
            };

            // Linked projects are reloaded before their build.
            ActualSolution.ReloadLinkedProjects();

            // All stops at the first linked project that fails, and && then skips the main
            // project, so the main project is built only after every linked one succeeded. With no
            // linked projects, only the main one is built.
            buildSucceeded = ActualSolution.linkedProjects.All(s=> buildAll(s, msgMaker(s.NamePreposition)))
                    && buildAll(ActualSolution, msgMaker(""));

            UpdateUI();

        }

        /// <summary>
        /// The cache is cleared first so the toolbox reads the component files again.
        /// </summary>
        private void mnReloadComponents_Click(object sender, EventArgs e)
        {
            ComponentCache.Clear();
            toolBox.ReloadComponents();
        }

        private void mnAbout_Click(object sender, EventArgs e)
        {
            AboutDialog aboutDialog = new AboutDialog();
            aboutDialog.ShowDialog();
            aboutDialog.Close();
        }
        
        /// <summary>
        /// Level menu items carry the level name as their text.
        /// </summary>
        private void menuLevelItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem it = (ToolStripMenuItem)sender;
            SelectLevel(it.Text);
        }

        /// <summary>
        /// Combo items are the variable FullName strings put there by UpdateBusMenu. The button
        /// then shows the full name the solution reports as active.
        /// </summary>
        private void btnBusList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = ((ToolStripComboBox)sender).SelectedItem.ToString();
            ActualSolution.SetActiveBus(name);
            btnBus.Text = ActualSolution.GetActiveBusFullName();
        }

        private void btnBranchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = ((ToolStripComboBox)sender).SelectedItem.ToString();
            ActualSolution.SetActiveBranch(name);
            btnBranch.Text = ActualSolution.GetActiveBranchFullName();
        }

        /// <summary>
        /// Uses the component that the last point click selected.
        /// </summary>
        private void mnComponentProperties_Click(object sender, EventArgs e)
        {
            EditComponent(lastSelectedComponent.Name);
        }

        /// <summary>
        /// Of the selected components, only those with IsDeletable set are reordered. If there are
        /// none, a warning appears and nothing changes. Otherwise they are moved, the solution is
        /// marked changed, and a second warning follows if some selected ones were left out. No
        /// undo step is recorded.
        /// </summary>
        private void mnBringToFront_Click(object sender, EventArgs e)
        {
            var allowed = (from k in ActualSolution.ActiveLevel.Components where k.Base.IsSelected select k).ToList();
            var disabled = (from k in allowed where k.Base.IsDeletable select k).ToList();
            if (disabled.Count == 0)
                MessageBox.Show("Komponenty nemohly být přesunuty. Otevřete projekt v režimu povolených změn.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                ActualSolution.ActiveLevel.ComponentBringToFront(disabled);
                ActualSolution.IsChanged = true;
                UpdateUI();
                if (allowed.Count != disabled.Count)
                    MessageBox.Show("Některé komponenty nemohly být přesunuty. Otevřete projekt v režimu povolených změn.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same rules as bringing to front, but the deletable selected components go to the back.
        /// </summary>
        private void mnSendToBack_Click(object sender, EventArgs e)
        {
            var allowed = (from k in ActualSolution.ActiveLevel.Components where k.Base.IsSelected select k).ToList();
            var disabled = (from k in allowed where k.Base.IsDeletable select k).ToList();
            if (disabled.Count == 0)
                MessageBox.Show("Komponenty nemohly být přesunuty. Otevřete projekt v režimu povolených změn.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                ActualSolution.ActiveLevel.ComponentSendToBack(disabled);
                ActualSolution.IsChanged = true;
                UpdateUI();
                if (allowed.Count != disabled.Count)
                    MessageBox.Show("Některé komponenty nemohly být přesunuty. Otevřete projekt v režimu povolených změn.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The positions of all selected components are copied into a move step before aligning, so
        /// undo puts them back. lastSelectedComponent is passed to the level as the reference.
        /// </summary>
        private void mnAlignHorizontally_Click(object sender, EventArgs e)
        {
            UndoStep undo = new UndoStep(UndoSteps.MoveComponent);
            CopySelectedToUndo(undo, UndoOperations.Move);
            AddUndoStep(undo);

            ActualSolution.ActiveLevel.ComponentAlignHorizontally(lastSelectedComponent);
            ActualSolution.IsChanged = true;
            UpdateUI();
        }

        /// <summary>
        /// Same as the horizontal case: positions are recorded for undo, then the level aligns the
        /// selection vertically against lastSelectedComponent.
        /// </summary>
        private void mnAlignVertically_Click(object sender, EventArgs e)
        {
            UndoStep undo = new UndoStep(UndoSteps.MoveComponent);
            CopySelectedToUndo(undo, UndoOperations.Move);
            AddUndoStep(undo);

            ActualSolution.ActiveLevel.ComponentAlignVertically(lastSelectedComponent);
            ActualSolution.IsChanged = true;
            UpdateUI();
        }

        /// <summary>
        /// Spreads three or more selected components evenly; the topmost and bottommost stay put.
        /// Sorted by Y, the free space BOT-TOP-SUMH is split into n-1 gaps, and each middle
        /// component goes below the heights of those above it. Example: tops 0, 50 and 200, each 20
        /// high, give TOP 0, BOT 220, SUMH 60 and space 80. The middle one moves to 0+20+80 = 100,
        /// leaving 80 above and 80 below.
        /// </summary>
        private void mnAlignVerticallySpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sel = ActualSolution.ActiveLevel.Components.Where(kc => kc.Base.IsSelected).OrderBy(kc=>kc.Base.Location.Y).ToList();
            // With two or fewer there is nothing to spread.
            if (sel.Count <= 2) return;
            int TOP = sel.First().Base.Location.Y;
            int BOT = sel.Last().Base.Location.Y + sel.Last().Properties.IconHeight;
            int SUMH = sel.Select(kc => kc.Properties.IconHeight).Sum();
            // The division is in float, but each placement truncates with (int), so gaps can
            // differ by one unit.
            float space = (float)(BOT-TOP-SUMH) / (sel.Count-1);
            int acum = 0;
            for(int i = 1; i < sel.Count-1; i++)
            {
                acum += sel[i-1].Properties.IconHeight;
                sel[i].Base.Location.Y = TOP + acum + (int)(space * i);
            }

            ActualSolution.IsChanged = true;
            UpdateUI();
        }


        /// <summary>
        /// The check mark is toggled first, then its new state is applied to the selected
        /// components.
        /// </summary>
        private void mnLock_Click(object sender, EventArgs e)
        {
            mnLock.Checked = !mnLock.Checked;
            SetLockOnComponent(mnLock.Checked);
        }

        private void mnTextDown_Click(object sender, EventArgs e)
        {
            SetTextPosition(Sides.Down);
        }

        private void mnTextUp_Click(object sender, EventArgs e)
        {
            SetTextPosition(Sides.Up);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            NavigateLevel(NavigationDirection.Previous);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            NavigateLevel(NavigationDirection.Next);
        }

        /// <summary>
        /// True only when Ctrl is the sole modifier held.
        /// </summary>
        private bool MultiSelect()
        {
            return (Control.ModifierKeys == Keys.Control);
        }

        /// <summary>
        /// Builds a component from the toolbox file at Cur, with a free dtID and a name made unique
        /// in the solution. The dialog then decides whether it is added.
        /// </summary>
        private void AddComponent(Point Cur)
        {
            this.Cursor = Cursors.WaitCursor;
            CydevioComponent kc = new CydevioComponent(Cur, toolBox.SelectedFile, ActualSolution.GetFreeDtID(toolBox.SelectedFile));
            kc.Name = ActualSolution.GetFreeName(kc.Name);
            AddComponentDialog(kc, true, true, true);
            this.Cursor = Cursors.Default;
        }

        private void AddComponent(CydevioComponent kc, bool deletable)
        {
            AddComponent(kc, deletable, false);
        }

        /// <summary>
        /// A false deletable leaves IsDeletable as it was; only true is written. If the component
        /// provides a bus or a branch, its first variable that provides that type becomes the
        /// active one and the matching combo is refilled.
        /// </summary>
        private void AddComponent(CydevioComponent kc, bool deletable, bool newDtId)
        {
            if (newDtId) kc.Base.dtID = ActualSolution.GetFreeDtID(kc.Base.FileName);
            if (deletable) kc.Base.IsDeletable = deletable;
            ActualSolution.ActiveLevel.AddComponent(kc);
            ActualSolution.IsChanged = true;
            if (kc.ProvidesType("bus"))
            {
                ActualSolution.SetActiveBus(kc.Variables.Values.First(v => v.Attributes.Provides != "" && v.ValueType.Name == "bus").FullName);
                UpdateBusMenu();
            }
            if (kc.ProvidesType("branch"))
            {
                ActualSolution.SetActiveBranch(kc.Variables.Values.First(v => v.Attributes.Provides != "" && v.ValueType.Name == "branch").FullName);
                UpdateBranchMenu();
            }
            UpdateToolWindows();
        }

        /// <summary>
        /// The component is added and an Add undo step holding the same instance is pushed only on
        /// OK; a cancelled dialog adds nothing.
        /// </summary>
        private void AddComponentDialog(CydevioComponent kc, bool addnew, bool checkname, bool deletable)
        {
            ComponentDialogAr cd = new ComponentDialogAr(kc, addnew, checkname);
            cd.StartPosition = FormStartPosition.CenterScreen;
            VisibleToolBox(false);
            if (cd.ShowDialog() == DialogResult.OK)
            {
                AddComponent(kc, deletable);
                UndoOperation operation = new UndoOperation(typeof(CydevioComponent),UndoOperations.Add);
                operation.Object = kc;
                UndoStep step = new UndoStep(UndoSteps.AddComponent);
                step.Operations.Add(operation);
                AddUndoStep(step);
            }
            VisibleToolBox(true);
        }

        /// <summary>
        /// The top undo step is dropped before editing. A double click comes after a mouse down,
        /// whose selection can have pushed that step.
        /// </summary>
        private void EditComponent(Point Cur)
        {
            this.Cursor = Cursors.WaitCursor;
            CydevioComponent kc = ActualSolution.ActiveLevel.GetComponentAt(Cur);
            if (kc != null) {
                RemoveUndoStep();
                EditComponentDialog(kc);
            }
            this.Cursor = Cursors.Default;
        }

        private void EditComponent(string cmpname)
        {
            CydevioComponent kc = ActualSolution.GetComponentByName(cmpname);
            if (kc != null) EditComponentDialog(kc);
        }

        /// <summary>
        /// On OK, a rename is passed to SolveNameDependencies together with the old name. The
        /// dialog is disposed and the tool windows are refreshed whether or not it was confirmed.
        /// </summary>
        private void EditComponentDialog(CydevioComponent kc)
        {
            string oldName = kc.Name;
            ComponentDialogAr cd = new ComponentDialogAr(kc, false, false);
            cd.StartPosition = FormStartPosition.CenterScreen;
            VisibleToolBox(false);
            if (cd.ShowDialog() == DialogResult.OK) {
                if (kc.Name != oldName) ActualSolution.SolveNameDependencies(oldName, kc.Name); 
                ActualSolution.IsChanged = true;
                UpdateUI();
                UpdateBusMenu();
            }

            VisibleToolBox(true);
            cd.Dispose();
            UpdateToolWindows();
        }

        /// <summary>
        /// The previous selection is saved for undo before the level changes it. The level returns
        /// the component that now counts as last selected.
        /// </summary>
        private void SelectComponent(Point Cur, bool multiselect)
        {
            SelectionToUndo();
            lastSelectedComponent = ActualSolution.ActiveLevel.SelectComponent(Cur, multiselect);
            UpdateStatusBar();
            objectInspBox.SelectNodeIndirect();
        }

        /// <summary>
        /// Rectangle selection leaves lastSelectedComponent as it was.
        /// </summary>
        private void SelectComponents(Rectangle rect, bool multiselect)
        {
            SelectionToUndo();
            ActualSolution.ActiveLevel.SelectComponent(rect, multiselect);
            objectInspBox.SelectNodeIndirect();
        }

        /// <summary>
        /// Selecting by name can switch the active level to the one holding the component. The UI
        /// and the level menu are rebuilt only in that case.
        /// </summary>
        private void SelectComponent(string cmpname)
        {
            SelectionToUndo();
            string levelName = ActualSolution.ActiveLevel.Name;
            ActualSolution.SelectComponent(cmpname);
            if (levelName != ActualSolution.ActiveLevel.Name)
            {
                UpdateUI();
                UpdateLevelMenu();
            }
            CanvasRepaint();
            objectInspBox.SelectNodeIndirect();
        }

        /// <summary>
        /// Toggles the selection of the component at Cur and keeps the others.
        /// </summary>
        private void FlipSelectComponent(Point Cur, bool flip)
        {
            SelectionToUndo();
            lastSelectedComponent = ActualSolution.ActiveLevel.FlipSelectComponent(Cur, flip);
            UpdateStatusBar();
        }

        /// <summary>
        /// Pushes a Select undo step that holds the current selection. It is skipped when
        /// the selection equals lastSelectedList and the top of the stack is already a selection
        /// step, so repeated clicks on the same set do not fill the limited stack. An empty
        /// selection is tracked but never pushed.
        /// </summary>
        private void SelectionToUndo()
        {
            UndoStep step = new UndoStep(UndoSteps.Select);
            List<CydevioComponent> newList = ActualSolution.ActiveLevel.ListSelectedComponents();
            UndoStep lastStep = LastUndoStep();
            // A missing top step counts as None, so the first non-empty selection is always
            // recorded.
            if (lastStep == null) lastStep = new UndoStep(UndoSteps.None);
            if (!CydevioComponent.CompareList(newList, lastSelectedList) || lastStep.Step != UndoSteps.Select)
            {
                lastSelectedList.Clear();
                foreach (CydevioComponent kc in newList)
                {
                    UndoOperation operation = new UndoOperation(typeof(CydevioComponent), UndoOperations.Select);
                    operation.Object = kc;
                    step.Operations.Add(operation);
                    lastSelectedList.Add(kc);
                }
                if (newList.Count > 0) AddUndoStep(step);
            }
        }

        /// <summary>
        /// The rectangle runs from (0,0) to the active level's Size.
        /// </summary>
        private void ShowOffSightComponent()
        {
            ActualSolution.ActiveLevel.ShowOffSightComponent(new Rectangle(new Point(0, 0), ActualSolution.ActiveLevel.Size));
            CanvasRepaint();
        }

        /// <summary>
        /// No undo step here; it was recorded when the drag started.
        /// </summary>
        private void MoveComponent(Point Cur)
        {
            ActualSolution.ActiveLevel.MoveComponent(Cur);
            ActualSolution.IsChanged = true;
        }

        /// <summary>
        /// Moves the selection by one unit per key press: Left gives -1 in x, Right +1 in x, Up -1
        /// in y, Down +1 in y. Only the first nudge since the last mouse up records an undo step,
        /// so a series of nudges is undone at once.
        /// </summary>
        private void MoveComponentExact(Sides direction)
        {
            if (ActualSolution == null) return;
            if (_moveIndex == 0) {
                _moveIndex++;
                UndoStep step = new UndoStep(UndoSteps.MoveComponent);
                CopySelectedToUndo(step, UndoOperations.Move);
                AddUndoStep(step);
            }
            int right = 0, top = 0;
            if (direction == Sides.Left) right = -1;
            else if (direction == Sides.Right) right = 1;
            else if (direction == Sides.Up) top = -1;
            else if (direction == Sides.Down) top = 1;

            ActualSolution.ActiveLevel.MoveComponent(right, top);
            ActualSolution.IsChanged = true;
            UpdateUI();
        }

        /// <summary>
        /// Sets the lock state on the selected components of the active level; no undo step is
        /// recorded.
        /// </summary>
        private void SetLockOnComponent(bool lockState)
        {
            ActualSolution.ActiveLevel.SetLockOnComponents(lockState);
            ActualSolution.IsChanged = true;
            CanvasRepaint();
        }

        private void SetTextPosition(Sides position)
        {
            ActualSolution.ActiveLevel.SetTextPosition(position);
            ActualSolution.IsChanged = true;
            CanvasRepaint();
        }

        /// <summary>
        /// The question appears only when at least one component is selected, and removal needs a
        /// Yes.
        /// </summary>
        private void RemoveComponentDialog(bool cleanDependecies)
        {
            if (ActualSolution.ActiveLevel.SelectedComponentExists())
                if (DialogResult.Yes == MessageBox.Show(Loc.W("questionReallyDeleteComponent"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    RemoveComponent(cleanDependecies);
        }

        /// <summary>
        /// Copies of the selected components are stored before removal so that undo can add them
        /// back. Variables the removal leaves orphaned come back in orphanVars and are stored, with
        /// their parent, as Change operations that restore their values. A failed removal shows a
        /// warning, and the step is pushed either way.
        /// </summary>
        private void RemoveComponent(bool cleanDependecies)    
        {
            UndoStep step = new UndoStep(UndoSteps.RemoveComponent);
            foreach (CydevioComponent kc in ActualSolution.ActiveLevel.ListSelectedComponents())
            {
                UndoOperation operation = new UndoOperation(typeof(CydevioComponent), UndoOperations.Remove);
                operation.Object = new CydevioComponent(kc);
                step.Operations.Add(operation);
            }

            List<CydevioVariable> orphanVars = new List<CydevioVariable>();
            if (!ActualSolution.RemoveComponent(ActualSolution.ActiveLevel, cleanDependecies, orphanVars))
                MessageBox.Show(Loc.W("errMsgComponentsNotDeleted"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            foreach (CydevioVariable var in orphanVars)
            {
                UndoOperation operationOrphan = new UndoOperation(typeof(CydevioVariable),UndoOperations.Change);
                operationOrphan.Object = new CydevioVariable(var, var.Parent);
                step.Operations.Add(operationOrphan);
            }

            AddUndoStep(step);
            CanvasRepaint();
            UpdateBusMenu();
            UpdateBranchMenu();
            UpdateUI();
            UpdateToolWindows();
        }

        /// <summary>
        /// The selection goes to the clipboard; cut then removes it without cleaning dependencies,
        /// while Delete passes true.
        /// </summary>
        private void CopyComponent(bool cut)
        {
            ClipboardManager.Set(ActualSolution.ActiveLevel.ListSelectedComponents());
            if (cut) RemoveComponent(false);
            UpdateUI();
        }

        /// <summary>
        /// Saves the selection as a grab file. The toolbox reloads its grabs only if the dialog
        /// confirms.
        /// </summary>
        private void ExportGrab()
        {
            ComponentsGrab grab = new ComponentsGrab();
            grab.LoadList(ActualSolution.ActiveLevel.ListSelectedComponents());
            GrabSaveDialog gsd = new GrabSaveDialog(grab);
            if (gsd.ShowDialog() == System.Windows.Forms.DialogResult.OK) toolBox.ReloadGrabs();
        }

        /// <summary>
        /// Loads the grab file that belongs to the toolbox selection. This is not a paste, so no
        /// XML content is passed and pasteComponent is false.
        /// </summary>
        private void PutGrab(Point position)
        {
            ComponentsGrab grab = new ComponentsGrab();
            grab.LoadFromFile(ComponentsGrab.GrabsPathFileName(toolBox.SelectedFile), false);
            PutGrab(grab, position, null, false);
        }

        /// <summary>
        /// Evaluation runs in two passes: first local variables against the global ones, then,
        /// after the optional property dialog, the components. A grab without variables skips the
        /// dialog and counts as OK. Global variables are exported before EvalComponents, so undo
        /// restores them to their earlier state. A failing pass shows its message and adds nothing.
        /// </summary>
        private void PutGrab(ComponentsGrab grab, Point position, string xmlContent, bool pasteComponent)
        {
            grab.Solution = ActualSolution;
            ComponentsGrab.EvalResult result = grab.EvalLocalVariables(GlobalVariables.Instance);
            if (result.Error == ComponentsGrab.ErrorType.None)
            {
                DialogResult gpd;
                if (grab.Variables.Count > 0)
                {
                    GrabPropertyDialog gpropd = new GrabPropertyDialog(grab, xmlContent);
                    gpd = gpropd.ShowDialog();
                }
                else
                {
                    Application.DoEvents();
                    gpd = DialogResult.OK;
                }
                if (gpd == DialogResult.OK)
                {
                    UndoOperation undoGlobal = new UndoOperation(typeof(GlobalVariables), UndoOperations.Change);
                    undoGlobal.Object = GlobalVariables.Instance.Export();
                    result = grab.EvalComponents(GlobalVariables.Instance);
                    if (result.Error == ComponentsGrab.ErrorType.None)
                    {
                        PasteComponentList(position, grab.Components, undoGlobal, pasteComponent);
                    }
                    else MessageBox.Show(result.Messsage, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else MessageBox.Show(result.Messsage, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Clears the selection and lastSelectedList, then adds a copy of each listed component
        /// with a fresh dtID. Everything goes into one AddComponent undo step.
        /// </summary>
        private void PasteComponentList(Point newCoords, List<CydevioComponent> componentList, UndoOperation undoOperation, bool pasteComponent)
        {
            UndoStep step = new UndoStep(UndoSteps.AddComponent);
            if (undoOperation != null)
            {
                step.Operations.Add(undoOperation);
            }
            ActualSolution.ActiveLevel.SetSelectionOnComponents(false);
            lastSelectedList.Clear();
            // minLocation takes the smallest X and the smallest Y separately, so this corner need
            // not belong to any one component.
            Point minLocation = componentList[0].Base.Location;
            foreach (CydevioComponent kc in componentList)
            {
                if (kc.Base.Location.X < minLocation.X) minLocation.X = kc.Base.Location.X;
                if (kc.Base.Location.Y < minLocation.Y) minLocation.Y = kc.Base.Location.Y;
            }
            foreach (CydevioComponent kc in componentList)
            {
                CydevioComponent newKc = new CydevioComponent(kc);
                // Copies whose name is already taken, or whose dtID is negative, are moved and
                // renamed; the others keep their location and name. A negative target just offsets
                // by 20,20. Otherwise the group's top-left corner lands on newCoords with its
                // layout kept: minimum (100,40), component (130,60) and target (500,300) give
                // (530,320).
                if (ActualSolution.GetComponentByName(newKc.Name) != null || kc.Base.dtID < 0) // pokud nutno rozresolvit konflikty jmen
                {
                    if (newCoords.X < 0 || newCoords.Y < 0)
                    {
                        newKc.Base.Location.Offset(20, 20);
                    }
                    else
                    {
                        Point move = new Point(newKc.Base.Location.X - minLocation.X, newKc.Base.Location.Y - minLocation.Y);
                        newKc.Base.Location = newCoords;
                        newKc.Base.Location.Offset(move);
                    }
                    newKc.Name = ActualSolution.GetFreeName(newKc.Name);
                }
                AddComponent(newKc, true, true);
                // When undone, UnPaste and Add differ only in the first flag passed to the
                // solution's RemoveComponent.
                UndoOperation operation = new UndoOperation(typeof(CydevioComponent), pasteComponent ? UndoOperations.UnPaste : UndoOperations.Add);
                operation.Object = newKc;
                step.Operations.Add(operation);
            }

            // The pasted components and any global-variable snapshot are undone together as one
            // step.
            AddUndoStep(step);
            UpdateUI();
        }

        /// <summary>
        /// The clipboard text must load as a grab, otherwise nothing happens. The text is also
        /// handed on to the property dialog.
        /// </summary>
        private void PasteComponent(Point newCoords)
        {
            string clip = ClipboardManager.Get();
            ComponentsGrab grab = new ComponentsGrab();
            if (!string.IsNullOrEmpty(clip) && grab.LoadFromString(clip)) PutGrab(grab, newCoords, clip, true);
        }

        /// <summary>
        /// Copies taken before rotating let undo restore each RotationAngle through
        /// GetComponentByCopy.
        /// </summary>
        private void RotateComponent()
        {
            UndoStep step = new UndoStep(UndoSteps.RotateComponent);
            foreach (CydevioComponent kc in ActualSolution.ActiveLevel.ListSelectedComponents())
            {
                UndoOperation operation = new UndoOperation(typeof(CydevioComponent), UndoOperations.Rotate);
                operation.Object = new CydevioComponent(kc);
                step.Operations.Add(operation);
            }
            AddUndoStep(step);
            ActualSolution.RotateComponent(ActualSolution.ActiveLevel);
            CanvasRepaint();
        }

        /// <summary>
        /// Copies taken before mirroring let undo restore each Mirror value through
        /// GetComponentByCopy.
        /// </summary>
        private void MirrorComponent()
        {
            UndoStep step = new UndoStep(UndoSteps.MirrorComponent);
            foreach (CydevioComponent kc in ActualSolution.ActiveLevel.ListSelectedComponents())
            {
                UndoOperation operation = new UndoOperation(typeof(CydevioComponent), UndoOperations.Mirror);
                operation.Object = new CydevioComponent(kc);
                step.Operations.Add(operation);
            }
            AddUndoStep(step);
            ActualSolution.MirrorComponent(ActualSolution.ActiveLevel);
            CanvasRepaint();
        }

        /// <summary>
        /// The chosen file is copied over a fixed external.xml in the solution's temp external
        /// components folder, so each import overwrites the last copy. The component loads from
        /// that copy, is flagged external and gets a dtID counted under "external.xml".
        /// </summary>
        private void AddExternalComponent()
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = Glob.ComponentFilter;
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string parXmlFile = Path.Combine(Path.Combine(ActualSolution.SolutionTempPath, Glob.ProjectExternalComponentsDir), "external.xml");
                File.Copy(openFile.FileName, parXmlFile, true);
                CydevioComponent kcmp = new CydevioComponent(parXmlFile);
                kcmp.Base.IsExternal = true;
                kcmp.Base.dtID = ActualSolution.GetFreeDtID("external.xml");
                AddComponentDialog(kcmp, true, true, true);
            }
        }

        /// <summary>
        /// Does nothing without a solution. Menus are rebuilt because the active level has changed.
        /// </summary>
        private void NavigateLevel(NavigationDirection direct)
        {
            if (ActualSolution == null) return;
            if (direct == NavigationDirection.Previous) ActualSolution.PreviousLevel(true);
            if (direct == NavigationDirection.Next) ActualSolution.NextLevel(true);
            UpdateUI();
            UpdateMenus();
            objectInspBox.SelectNodeIndirect();
        }

        private void SelectLevel(string layname)
        {
            ActualSolution.SetActiveLevel(layname);
            UpdateUI();
            UpdateLevelMenu();
            objectInspBox.SelectNodeIndirect();
        }

        /// <summary>
        /// The new level starts with an empty name, the next free Id and the solution's canvas
        /// size. It is added and activated only on OK and only if the name is unused.
        /// </summary>
        private void AddLevel()
        {
            CydevioLevel kl = new CydevioLevel("", true, ActualSolution.GetMaxLevelID() + 1);
            kl.Parent = ActualSolution;
            kl.Size = ActualSolution.CanvasSize;

            LevelDialog levelDialog = new LevelDialog(kl);
            if (levelDialog.ShowDialog() == DialogResult.OK)
            {
                if (ActualSolution.LevelExists(levelDialog.level.Name))
                    MessageBox.Show(Loc.W("errMsgLevelExists"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    ActualSolution.AddLevel(levelDialog.level);
                    ActualSolution.SetActiveLevel(levelDialog.level.Name);
                    UpdateLevelMenu();
                }
            }
            UpdateUI();
            objectInspBox.UpdateObjects();
            objectInspBox.SelectNodeIndirect();
        }

        /// <summary>
        /// The target level is made active so that the dialog edits it, and the level that was
        /// active before is restored afterwards if it was a different one. The name check excludes
        /// the level's own Id, so keeping the same name passes.
        /// </summary>
        private void EditLevel(string layname)
        {
            string last = ActualSolution.ActiveLevel.Name;
            bool restore = last != layname;
            ActualSolution.SetActiveLevel(layname);
            LevelDialog levelDialog = new LevelDialog(ActualSolution.ActiveLevel);
            levelDialog.StartPosition = FormStartPosition.CenterScreen;
            if (levelDialog.ShowDialog() == DialogResult.OK)
            {
                if (ActualSolution.LevelExists(levelDialog.level.Name, levelDialog.level.Id))
                    MessageBox.Show(Loc.W("errMsgLevelExists"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    ActualSolution.UpdateActiveLevel(levelDialog.level);
                }
            }
            if (restore) ActualSolution.SetActiveLevel(last);

            objectInspBox.UpdateObjects();
            UpdateLevelMenu();
            UpdateUI();
        }

        /// <summary>
        /// A level with Id 0 cannot be removed; NewSolution gives its first level Id 0.
        /// </summary>
        private void RemoveLevel()
        {
            if (ActualSolution.ActiveLevel.Id == 0)
            {
                MessageBox.Show(Loc.W("errMsgLevelCantDelete"), Loc.W("txtWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (DialogResult.Yes == MessageBox.Show(string.Format(Loc.W("questionReallyDelete"), ActualSolution.ActiveLevel.Name), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                ActualSolution.RemoveActiveLevel();
                UpdateLevelMenu();
                UpdateUI();
                objectInspBox.UpdateObjects();
            }
        }
        
        private void VisibleToolBox(bool topMost)
        {
        }

        private void ShowImageLibrary()
        {
            if (ActualSolution == null) return;

            ImageLibraryDialog imageLibraryDialog = new ImageLibraryDialog(ActualSolution);
            imageLibraryDialog.SelectionDialog = false;
            imageLibraryDialog.ShowDialog();
            CanvasRepaint();
        }

        private void ShowColorLibrary()
        {
            ColorLibraryDialog colorLibraryDialog = new ColorLibraryDialog();
            colorLibraryDialog.SelectionDialog = false;
            colorLibraryDialog.ShowDialog();
            CanvasRepaint();
        }

        private void RuntimePreview()
        {
            // Toggles between Architect and User. User is the state shown as checked, and the
            // role is also passed to painting and to SetViewable.
            if (PreviewRole == AccessRole.Architect) PreviewRole = AccessRole.User;
            else PreviewRole = AccessRole.Architect;
            mnRuntimePreview.Checked = btnRuntimePreview.Checked = (PreviewRole == AccessRole.User);

            ActualSolution.SetViewable(PreviewRole);
            CanvasRepaint();
        }

        /// <summary>
        /// The dialog opens only when an active bus is set, meaning its full name is not empty.
        /// </summary>
        private void ShowBusDialog()
        {
            if (ActualSolution.GetActiveBusFullName() != "")
            {
                BusDialog busDialog = new BusDialog(ActualSolution.GetActiveBusFullName());
                busDialog.ShowDialog();
            }
        }

        /// <summary>
        /// The dialog opens only when an active branch is set, meaning its full name is not empty.
        /// </summary>
        private void ShowBranchDialog()
        {
            if (ActualSolution.GetActiveBranchFullName() != "")
            {
                BranchDialog branchDialog = new BranchDialog(ActualSolution.GetActiveBranchFullName());
                branchDialog.ShowDialog();
            }
        }

        /// <summary>
        /// The menu opens at the zoomed position, while componentMenuPosition keeps unzoomed
        /// coordinates for a later paste. The component menu is first synced to the component under
        /// the cursor.
        /// </summary>
        private void ShowCanvasContextMenu(Point cur)
        {
            CydevioComponent kc = ActualSolution.ActiveLevel.GetComponentAt(cur);
            if (kc != null)
            {
                UpdateComponentMenu(kc);
                componentMenuPosition = cur;
                componentContextMenu.Show(mainCanvas.Canvas, Zoom.Instance.Calc(cur));
            }
            else
            {
                canvasContextMenu.Show(mainCanvas.Canvas, Zoom.Instance.Calc(cur));
                componentMenuPosition = cur;
            }
        }

        /// <summary>
        /// projectLoad means a solution is open and projectUnsave means it has unsaved changes.
        /// Save is enabled only when there are changes, and most project commands as well as the
        /// canvas follow projectLoad. The canvas is sized to the active level size times the zoom,
        /// and the undo item names the kind of its top step.
        /// </summary>
        private void UpdateUI()
        {
            bool projectLoad;
            bool projectUnsave;

            if (ActualSolution != null)
            {
                projectLoad = true;
                btnLevel.Text = ActualSolution.ActiveLevel.Name;
                projectUnsave = ActualSolution.IsChanged;
                mainCanvas.Canvas.Size = Zoom.Instance.Calc(ActualSolution.ActiveLevel.Size);
                CanvasRepaint();
            }
            else
            {
                projectLoad = false;
                projectUnsave = false;
            }

            UpdateStatusBar();
            btnSave.Enabled = mnSaveFile.Enabled = projectUnsave;
            btnCut.Enabled = projectLoad;
            btnCopy.Enabled = projectLoad;

            // undoStack is null until a solution has been created or opened.
            if (undoStack != null)
            {
                mnUndo.Enabled = undoStack.Count > 0;
                UndoStep step = LastUndoStep();
                mnUndo.Text = Loc.W("mnUndo");
                if (step != null)
                {
                    switch (step.Step)
                    {
                        case UndoSteps.Select: mnUndo.Text += " - " + Loc.W("txtUndoSelect"); break;
                        case UndoSteps.AddComponent: mnUndo.Text += " - " + Loc.W("txtUndoAddComponent"); break;
                        case UndoSteps.RemoveComponent: mnUndo.Text += " - " + Loc.W("txtUndoRemoveComponent"); break;
                        case UndoSteps.MoveComponent: mnUndo.Text += " - " + Loc.W("txtUndoMoveComponent"); break;
                        case UndoSteps.RotateComponent: mnUndo.Text += " - " + Loc.W("txtUndoRotateComponent"); break;
                        case UndoSteps.MirrorComponent: mnUndo.Text += " - " + Loc.W("txtUndoMirrorComponent"); break;
                    }
                }
            }

            mnRuntimePreview.Checked = btnRuntimePreview.Checked = (PreviewRole == AccessRole.User);
            mnRuntimePreview.Enabled = projectLoad;
            btnDelete.Enabled = projectLoad;
            toolBox.btnDelete.Enabled = projectLoad;
            toolBox.btnRotate.Enabled = projectLoad;
            mainCanvas.CanvasEnabled = projectLoad;
            btnImageLibrary.Enabled = projectLoad;
            btnColorLibrary.Enabled = projectLoad;
            btnLevelAdd.Enabled = projectLoad;
            btnLevelRemove.Enabled = projectLoad;
            btnLevel.Enabled = projectLoad;
            btnBus.Enabled = projectLoad;
            btnBranch.Enabled = projectLoad;
            btnPrevious.Enabled = projectLoad;
            btnNext.Enabled = projectLoad;
            mnProject.Enabled = projectLoad;
            mnEdit.Enabled = projectLoad;
            mnBuild.Enabled = projectLoad;
            mnCloseFile.Enabled = projectLoad;

            statusStripMain.SizingGrip = !(this.WindowState == FormWindowState.Maximized);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// btnPaste is null until InitializeComponent has run, but clipboard messages can arrive
        /// from the SetClipboardViewer call onward. All four paste commands share one enabled
        /// state.
        /// </summary>
        private void UpdateClipboard()
        {
            if (btnPaste != null)
            {
                btnPaste.Enabled = mnPaste.Enabled = mnPasteComponent.Enabled = mnPasteContext.Enabled = ClipboardManager.DataInClipboard();
            }
        }

        /// <summary>
        /// The toolbar dropdown and the canvas menu's go-to submenu are both rebuilt from the level
        /// names; only the submenu marks the active level.
        /// </summary>
        private void UpdateLevelMenu()
        {
            menuLevel.Items.Clear();
            mnGotoLevel.Enabled = false;
            mnGotoLevel.DropDownItems.Clear();
            foreach (string levname in ActualSolution.ListLevelsNames(true))
            {
                menuLevel.Items.Add(levname, null, menuLevelItem_Click);

                ToolStripMenuItem item = new ToolStripMenuItem(levname, null, menuLevelItem_Click);
                item.Checked = levname == ActualSolution.ActiveLevel.Name ? true : false;
                mnGotoLevel.DropDownItems.Add(item);
            }
            btnLevelList.Text = ActualSolution.ActiveLevel.Name;
            mnGotoLevel.Enabled = true;
        }

        private void UpdateBusMenu()
        {
            btnBusList.Items.Clear();
            foreach (CydevioVariable kv in ActualSolution.ListTypeProviders("bus")) btnBusList.Items.Add(kv.FullName);
            btnBusList.Text = ActualSolution.GetActiveBusFullName();
        }

        private void UpdateBranchMenu()
        {
            btnBranchList.Items.Clear();
            foreach (CydevioVariable kv in ActualSolution.ListTypeProviders("branch")) btnBranchList.Items.Add(kv.FullName);
            btnBranchList.Text = ActualSolution.GetActiveBranchFullName();
        }

        /// <summary>
        /// Makes the component the only entry in lastSelectedList and syncs the menu to it. The
        /// TextPosition value is used as the item index, so its number must match the submenu
        /// order, mnTextDown then mnTextUp.
        /// </summary>
        private void UpdateComponentMenu(CydevioComponent kc)
        {
            lastSelectedList.Clear();
            lastSelectedList.Add(kc);
            mnComponentProperties.Text = kc.Name;
            mnLock.Checked = kc.Base.IsLocked;
            for (int i = 0; i < mnTextPosition.DropDown.Items.Count; i++)
                (mnTextPosition.DropDown.Items[i] as ToolStripMenuItem).Checked = false;
            (mnTextPosition.DropDown.Items[(int)kc.Base.TextPosition] as ToolStripMenuItem).Checked = true;
        }

        /// <summary>
        /// Without a solution the toolbar labels are blanked. Export items and the project menu
        /// follow whether a solution is open.
        /// </summary>
        private void UpdateMenus()
        {
            if (ActualSolution != null)
            {
                UpdateLevelMenu();
                UpdateBusMenu();
                UpdateBranchMenu();
            }
            else
            {
                btnLevel.Text = "";
                btnBus.Text = "";
                btnBranch.Text = "";
            }
            mnExportTemplate.Enabled = mnExportVersion.Enabled = mnProject.Enabled = (ActualSolution != null);
        }

        /// <summary>
        /// The version shows as a three-digit major number. With no solution open, the projects
        /// folder and zero coordinates are shown instead; the zoom percentage is always shown.
        /// </summary>
        private void UpdateStatusBar()
        {
            if (ActualSolution != null)
            {
                statusBarPath.Text = ActualSolution.SolutionPath;
                statusBarName.Text = ActualSolution.Name;
                statusBarVersion.Text = ActualSolution.Version.Major.ToString("000");
                statusBarSize.Text = string.Format("{0}: {1}x{2}", Loc.W("lblSize"), ActualSolution.ActiveLevel.Size.Width, ActualSolution.ActiveLevel.Size.Height);
            }
            else
            {
                statusBarPath.Text = Glob.ProjectsPath;
                statusBarName.Text = Loc.W("txtNone");
                statusBarVersion.Text = "";
                UpdateCoordsStatus(new Point(0, 0));
            }
            statusBarZoom.Text = string.Format("{0}: {1}%", Loc.W("txtZoom"), Zoom.Instance.Percentage);
        }

        private void UpdateCoordsStatus(Point coords)
        {
            statusBarCoords.Text = string.Format("X: {0} ; Y: {1}", coords.X, coords.Y);
            if (lastSelectedComponent != null)
            {
                statusBarSelCoords.Text = string.Format("{0} - x: {1} ; y: {2}", lastSelectedComponent.Name, lastSelectedComponent.Base.Location.X, lastSelectedComponent.Base.Location.Y);
            }
            else
            {
                statusBarSelCoords.Text = string.Empty;
            }
        }

        /// <summary>
        /// fname is put first unless it already is the first entry. Only the first entry is
        /// compared, so a path further down the list is added again at the top.
        /// </summary>
        private void UpdateRecentProjectsMenu(string fname)
        {
            string lastProject = string.Empty;
            if (WorkspaceSettings.RecentProjects.Count > 0) lastProject = WorkspaceSettings.RecentProjects[0];
            if (lastProject != fname) WorkspaceSettings.RecentProjects.Insert(0, fname);
            UpdateRecentProjectsMenu();
        }

        /// <summary>
        /// Lists at most ten entries, numbered 0 to 9 as "N: path", a format mnRecentProject_Click
        /// depends on. An empty list disables the item.
        /// </summary>
        private void UpdateRecentProjectsMenu()
        {
            if (WorkspaceSettings.RecentProjects.Count > 0)
            {
                mnRecentProjects.DropDownItems.Clear();
                int i = 0;
                foreach (string file in WorkspaceSettings.RecentProjects)
                {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(i.ToString() + ": " + file);
                    newItem.Click += mnRecentProject_Click;
                    mnRecentProjects.DropDownItems.Add(newItem);
                    if (++i >= 10) break;
                }
                mnRecentProjects.Enabled = true;
            }
            else mnRecentProjects.Enabled = false;
        }

        /// <summary>
        /// Puts the toolbox back in pointer mode and rebuilds the inspector tree, selecting the
        /// current node when a solution is open.
        /// </summary>
        private void UpdateToolWindows()
        {
            if (PreventUpdate) return;
            toolBox.btnPointer.Checked = true;
            objectInspBox.UpdateObjects();
            if (ActualSolution != null) objectInspBox.SelectNodeIndirect();
        }

        private void CanvasRepaint()
        {
            mainCanvas.Canvas.Invalidate();
        }

        /// <summary>
        /// Sets the canvas width and height to the level size scaled by the zoom.
        /// </summary>
        private void UpdateZoom()
        {
            if (ActualSolution != null)
            {
                mainCanvas.Canvas.Width = Zoom.Instance.Calc(ActualSolution.ActiveLevel.Size.Width);
                mainCanvas.Canvas.Height = Zoom.Instance.Calc(ActualSolution.ActiveLevel.Size.Height);
                CanvasRepaint();
                UpdateStatusBar();
            }
        }
        
        private void ZoomIn(MouseEventArgs e = null)
        {
            ZoomInOut(true,e);
        }

        private void ZoomOut(MouseEventArgs e = null)
        {
            ZoomInOut(false,e);
        }

        /// <summary>
        /// Turns a point in form client coordinates into coordinates of the canvas's parent by
        /// subtracting the Location of every control from that parent up to the form.
        /// </summary>
        private Point PointToCanvas(Point x)
        {
            Point p = x;
            Control c = this.mainCanvas.Canvas.Parent;
            while (c != this)
            {
                p.X -= c.Location.X;
                p.Y -= c.Location.Y;
                c = c.Parent;
            }
            return p;
        }

        /// <summary>
        /// Keeps one point fixed while zooming. px and py are the mouse's fraction of the visible
        /// area, or 0.5 each (the centre) when no mouse event is given. The scroll is read before
        /// the zoom and set again with the same fractions once the canvas has been resized; a mouse
        /// at x 300 in a 600-wide view gives px 0.5.
        /// </summary>
        private void ZoomInOut(bool bIn, MouseEventArgs e)
        {
            float x;
            float y;
            float px = 0.5f, py = 0.5f;

            if (e != null) //spocitat procentuální velikost myši v aktuálním zoomu a poté tu hodnotu považovat za fixní bod
            {
                Point p = PointToCanvas(e.Location);

                px = (float)p.X / (float)this.mainCanvas.Canvas.Parent.Width;
                py = (float)p.Y / (float)this.mainCanvas.Canvas.Parent.Height;

            }
            mainCanvas.GetScroll(out x, out y, px, py);

            if (bIn) Zoom.Instance.In();
            else Zoom.Instance.Out();
            UpdateZoom();

            mainCanvas.SetScroll(x, y, px, py);
        }

        private void ZoomOriginal()
        {
            Zoom.Instance.Original();
            UpdateZoom();
        }

        /// <summary>
        /// Converts the screen cursor to canvas client coordinates, then removes the zoom to get
        /// level coordinates.
        /// </summary>
        private Point PositionOnCanvas()
        {
            return Zoom.Instance.CalcOriginal(mainCanvas.Canvas.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Cancel in the save prompt aborts. Yes and No both close the current solution before the
        /// new-project dialog opens.
        /// </summary>
        private void NewSolution()
        {
            
            switch (AskForSave())
            {
                case DialogResult.Yes:
                    SaveSolution();
                    WipeoffSolution();
                    break;
                case DialogResult.No:
                    WipeoffSolution();
                    break;
                case DialogResult.Cancel:
                    return;
            }

            NewProjectDialog npd = new NewProjectDialog();
            // The canvas stays disabled while the dialogs are open; it is turned back on only when
            // a solution results.
            mainCanvas.CanvasEnabled = false;
            npd.editProjectPath.Text = Glob.ProjectsPath;
            if (npd.ShowDialog() == DialogResult.OK)
            {
                string path = npd.ProjectPath;
                string tempFile = string.Empty;
                // Placeholder used when no template is selected, in which case tempFile stays
                // empty.
                ListViewItemTemplate tplt = new ListViewItemTemplate("none","none","none"); 
                if (npd.listViewTemplates.SelectedItems.Count > 0)
                {
                    tplt = (ListViewItemTemplate)npd.listViewTemplates.SelectedItems[0];
                    tempFile = tplt.FileName;
                }
                ActualSolution = new CydevioSolution();
                // Each new project starts with an empty undo history and selection list.
                undoStack = new List<UndoStep>();
                lastSelectedList = new List<CydevioComponent>();

                // A template is loaded as the whole solution, without the append prompt and
                // without touching the recent list. Its name, path and metadata are then
                // overwritten below, so it saves as the new project.
                if (tempFile != string.Empty && !OpenSolution(tplt.FileName, false, true))
                {
                    tempFile = string.Empty;
                    // A template that throws while loading leaves no project open.
                    ActualSolution = ActualSolution ?? new CydevioSolution();
                }

                ActualSolution.Name = npd.ProjectName;
                ActualSolution.IsChanged = true;
                ActualSolution.SolutionPath = path;
                ActualSolution.Author = string.Empty;
                ActualSolution.Description = string.Empty;
                ActualSolution.LastSaveDateTime = 0;
                ActualSolution.LastExportDateTime = 0;

                ProjectDialog pd = new ProjectDialog(ActualSolution);
                // OK without a template creates a level named from "txtLevel" plus "_0" with Id 0.
                // It is added even if its own dialog is cancelled, keeping its defaults. The
                // version is reset on OK and also when the dialog is cancelled with a template
                // loaded; cancelling without a template discards the solution.
                bool dialogok = pd.ShowDialog() == DialogResult.OK;
                if (dialogok)
                {
                    if (tempFile == string.Empty)
                    {
                        CydevioLevel kl = new CydevioLevel(Loc.W("txtLevel") + "_0", true, 0);
                        kl.Parent = ActualSolution;
                        kl.Size = ActualSolution.CanvasSize;

                        LevelDialog levelDialog = new LevelDialog(kl);
                        if (levelDialog.ShowDialog() == DialogResult.OK) kl = levelDialog.level;
                        ActualSolution.AddLevel(kl);
                        ActualSolution.SetActiveLevel(kl.Name);
                    }
                    ActualSolution.Version = new Version();
                    mainCanvas.CanvasEnabled = true;
                }
                else if (!dialogok && tempFile != string.Empty)
                {
                    ActualSolution.Version = new Version();
                    mainCanvas.CanvasEnabled = true;
                }
                else
                {
                    ActualSolution = null;
                }
                UpdateMenus();
                UpdateUI();
                UpdateToolWindows();
                UpdateZoom();
            }
        }

        /// <summary>
        /// The folder is created if missing. The recent-list path is built the same way as in
        /// MainForm_FormClosing.
        /// </summary>
        private void SaveSolution()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (!Directory.Exists(ActualSolution.SolutionPath))
                Directory.CreateDirectory(ActualSolution.SolutionPath);
            ActualSolution.SaveToFile();
            UpdateRecentProjectsMenu(ActualSolution.SolutionPath + Path.DirectorySeparatorChar + ActualSolution.Name + ".cydevio");
            UpdateUI();
        }
        
        /// <summary>
        /// Yes saves the current solution without closing it, No closes it, and Cancel aborts. The
        /// chosen file is then opened with the append prompt and added to the recent list.
        /// </summary>
        private bool OpenSolution()
        {
            switch (AskForSave())
            {
                case DialogResult.Yes:
                    SaveSolution();
                    break;
                case DialogResult.No:
                    WipeoffSolution();
                    break;
                case DialogResult.Cancel:
                    return false;
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return OpenSolution(openFileDialog1.FileName, true, false);
            } else return false;
        }

        /// <summary>
        /// Files whose version cannot be read are rejected, and a newer major version needs
        /// confirmation. The append question is asked unless skipForAppend is set. A new solution
        /// object and a fresh undo history are set up before loading; any exception during loading
        /// wipes the solution, leaving ActualSolution null, and returns false. The preview role is
        /// reapplied after a successful load.
        /// </summary>
        private bool OpenSolution(string fname, bool updaterecent, bool skipForAppend = false)
        {
            int major;
            int minor;
            bool append = false;

            if (!CydevioSolution.GetFileVersion(fname, out major, out minor))
            {
                MessageBox.Show(Loc.W("errMsgNotACydevioProject"), Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (major > Glob.GeneratorVersionMajor)
                if (DialogResult.No == MessageBox.Show(Loc.W("questionLoadNewVersionProject"), Loc.W("txtWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) return false;

            if (!skipForAppend && DialogResult.Yes == MessageBox.Show(Loc.W("questionOpenForAppend"), Loc.W("txtQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                append = true;

            Cursor.Current = Cursors.WaitCursor;
            ActualSolution = new CydevioSolution();
            undoStack = new List<UndoStep>();
            lastSelectedList = new List<CydevioComponent>();
            try
            {
                ActualSolution.LoadFromFile(fname, append, false);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                WipeoffSolution();
                MessageBox.Show(Loc.W("errMsgErrorLoadingProjectFile") + "\n\n" + ex.Message, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            UpdateMenus();
            UpdateUI();
            UpdateToolWindows();
            UpdateZoom();
            ActualSolution.SetViewable(PreviewRole);
            if (updaterecent) UpdateRecentProjectsMenu(fname);
            return true;
        }

        /// <summary>
        /// Cancel keeps the solution open; Yes saves it first, and then it is closed either way.
        /// </summary>
        private void CloseSolution()
        {
            switch (AskForSave())
            {
                case DialogResult.Yes:
                    SaveSolution();
                    break;
                case DialogResult.No:
                    break;
                case DialogResult.Cancel:
                    return;
            }
            WipeoffSolution();
        }

        /// <summary>
        /// Closes the solution, sets it to null, and refreshes tool windows, menus and UI so that
        /// they show the no-project state.
        /// </summary>
        private void WipeoffSolution()
        {
            if (ActualSolution != null) ActualSolution.Close();
            ActualSolution = null;
            UpdateToolWindows();
            UpdateMenus();
            UpdateUI();
        }

        /// <summary>
        /// The default is No, so callers go on without a prompt when there is nothing to save.
        /// Unsaved changes in the image library count as well.
        /// </summary>
        private DialogResult AskForSave()
        {
            DialogResult dr = DialogResult.No;
            if (ActualSolution != null && (ActualSolution.IsChanged || ImageLibrary.Instance.IsChanged))
               dr = MessageBox.Show(Loc.W("questionSaveProject"), Loc.W("txtWarning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            return dr;
        }

        private UndoStep LastUndoStep()
        {
            if (undoStack.Count > 0)
                return undoStack[undoStack.Count - 1];
            else
                return null;
        }

        /// <summary>
        /// After pushing, the oldest step is dropped once the count exceeds 20, so a 21st push
        /// removes the first one.
        /// </summary>
        private void AddUndoStep(UndoStep step)
        {
            undoStack.Add(step);
            if (undoStack.Count > UNDO_DEPTH) undoStack.RemoveAt(0);
            UpdateUI();
        }

        private void RemoveUndoStep()
        {
            int index = undoStack.Count - 1;
            if (index < 0) return;
            undoStack.RemoveAt(index);
            UpdateUI();
        }

        /// <summary>
        /// Pops the top step and reverses it. For a Select step the whole selection is cleared
        /// first, so only the recorded components end up selected. Operations run in recorded
        /// order, chosen by their stored type; global-variable operations import the saved
        /// dictionary.
        /// </summary>
        private void ProcessUndo()
        {
            int index = undoStack.Count - 1;
            if (index < 0) return;
            UndoStep step = undoStack[index];
            
            undoStack.RemoveAt(index);
            if (step.Step == UndoSteps.Select)
            {
                ActualSolution.ActiveLevel.SetSelectionOnComponents(false);
                lastSelectedList.Clear();
            }

            foreach (UndoOperation operation in step.Operations)
            {
                if (operation.Type == typeof(CydevioComponent)) UndoComponent(operation);
                else if (operation.Type == typeof(CydevioVariable)) UndoVariable(operation);
                else if (operation.Type == typeof(GlobalVariables)) GlobalVariables.Instance.Import(operation.Object as Dictionary<string, int>);
            }
            UpdateUI();
            objectInspBox.UpdateObjects();
        }
        
        /// <summary>
        /// Select marks the stored instance selected. Add and UnPaste remove the stored instance.
        /// Remove adds the stored copy again with a new dtID and its own deletable flag. Move,
        /// Rotate and Mirror find the live component that matches the saved copy and copy one field
        /// back.
        /// </summary>
        private void UndoComponent(UndoOperation operation)
        {
            CydevioComponent kc = operation.Object as CydevioComponent;
            CydevioComponent kcp = null;
            switch (operation.Operation)
            {
                case UndoOperations.Select: kc.Base.IsSelected = true; break;
                case UndoOperations.Add: ActualSolution.RemoveComponent(kc, true, true, null); break;
                case UndoOperations.UnPaste: ActualSolution.RemoveComponent(kc, false, true, null); break;
                case UndoOperations.Remove: AddComponent(kc, kc.Base.IsDeletable, true); break;
                case UndoOperations.Move:
                    ActualSolution.GetComponentByCopy(kc, ref kcp);
                    kcp.Base.Location = kc.Base.Location;
                    break;
                case UndoOperations.Rotate:
                    ActualSolution.GetComponentByCopy(kc, ref kcp);
                    kcp.Base.RotationAngle = kc.Base.RotationAngle;
                    break;
                case UndoOperations.Mirror:
                    ActualSolution.GetComponentByCopy(kc, ref kcp);
                    kcp.Base.Mirror = kc.Base.Mirror;
                    break;
            }
        }

        private void UndoVariable(UndoOperation operation)
        {
            CydevioVariable kvUndo = operation.Object as CydevioVariable;
            UndoOperations o = operation.Operation;
            // Only Change is handled. A variable whose parent component is null is
            // skipped, and the parent is marked consistent again after its value is restored.
            if (o != UndoOperations.Change) return;
            CydevioComponent cAct = kvUndo.Parent;
            if (cAct != null)
            {
                CydevioVariable kvAct = cAct.GetVariable(kvUndo.Name);
                kvAct.Value = kvUndo.Value;
                cAct.Base.IsConsistent = true;
            }
        }

        /// <summary>
        /// Copies are stored so that later changes to the live components leave the recorded state
        /// as it was.
        /// </summary>
        private void CopySelectedToUndo(UndoStep step, UndoOperations operation)
        {
            foreach (CydevioComponent kc in ActualSolution.ActiveLevel.ListSelectedComponents())
            {
                UndoOperation opmove = new UndoOperation(typeof(CydevioComponent), operation);
                opmove.Object = new CydevioComponent(kc);
                step.Operations.Add(opmove);
            }
        }

        /// <summary>
        /// Saves the bounds of the form, the tool windows, the menu and the toolstrips, plus the
        /// maximized state and which tool windows are visible.
        /// </summary>
        private void SaveWorkspaceSettings()
        {
            WorkspaceSettings.MainFormPosition = this.Bounds;
            WorkspaceSettings.MainFormMaximized = (this.WindowState == FormWindowState.Maximized);
            
            WorkspaceSettings.ToolBoxPosition = toolBox.Bounds;
            WorkspaceSettings.ToolBoxVisible = toolBox.Visible;

            WorkspaceSettings.ObjectInspectorPosition = objectInspBox.Bounds;
            WorkspaceSettings.ObjectInspectorVisible = objectInspBox.Visible;

            WorkspaceSettings.VariablesBoxPosition = variablesBox.Bounds;
            WorkspaceSettings.VariablesBoxVisible = variablesBox.Visible;

            WorkspaceSettings.ToolStripMainPosition = this.toolStripMain.Bounds;
            WorkspaceSettings.ToolStripLevelPosition = this.toolStripLevel.Bounds;
            WorkspaceSettings.ToolStripBusPosition = this.toolStripBus.Bounds;
            WorkspaceSettings.MainMenuStripPosition = this.menuStripMain.Bounds;
            WorkspaceSettings.ToolStripBranchPosition = this.toolStripBranch.Bounds;
            
            WorkspaceSettings.Save();
        }

        /// <summary>
        /// Saved positions more than 50 pixels past the right or bottom edge of the virtual screen
        /// are pulled back: the form to 0, the toolbox near the form's top-left, the inspector and
        /// variables window above the form's bottom. Example: with a virtual width of 1920, a saved
        /// Left of 1900 exceeds 1870 and becomes 0.
        /// </summary>
        private void LoadWorkspaceSettings()
        {
            WorkspaceSettings.Load();

            this.Bounds = WorkspaceSettings.MainFormPosition;
            if (this.Left > SystemInformation.VirtualScreen.Width - 50) this.Left = 0;
            if (this.Top > SystemInformation.VirtualScreen.Height - 50) this.Top = 0;
            if (WorkspaceSettings.MainFormMaximized) WindowState = FormWindowState.Maximized;
            else WindowState = FormWindowState.Normal;

            toolBox.Bounds = WorkspaceSettings.ToolBoxPosition;
            toolBox.Visible = WorkspaceSettings.ToolBoxVisible;
            if (toolBox.Top > SystemInformation.VirtualScreen.Height - 50) toolBox.Top = this.Top + 50;
            if (toolBox.Left > SystemInformation.VirtualScreen.Width - 50) toolBox.Left = this.Left + 10;

            objectInspBox.Bounds = WorkspaceSettings.ObjectInspectorPosition;
            objectInspBox.Visible = WorkspaceSettings.ObjectInspectorVisible;
            if (objectInspBox.Top > SystemInformation.VirtualScreen.Height - 50) objectInspBox.Top = this.Top + this.Height - objectInspBox.Height - 50;
            if (objectInspBox.Left > SystemInformation.VirtualScreen.Width - 50) objectInspBox.Left = this.Left + 10;

            variablesBox.Bounds = WorkspaceSettings.VariablesBoxPosition;
            variablesBox.Visible = WorkspaceSettings.VariablesBoxVisible;
            if (variablesBox.Top > SystemInformation.VirtualScreen.Height - 50) variablesBox.Top = this.Top + this.Height - variablesBox.Height - 50;
            if (variablesBox.Left > SystemInformation.VirtualScreen.Width - 50) variablesBox.Left = this.Left + 10;

            menuStripMain.Bounds = WorkspaceSettings.MainMenuStripPosition;
            toolStripMain.Bounds = WorkspaceSettings.ToolStripMainPosition;
            toolStripLevel.Bounds = WorkspaceSettings.ToolStripLevelPosition;
            toolStripBus.Bounds = WorkspaceSettings.ToolStripBusPosition;
            toolStripBranch.Bounds = WorkspaceSettings.ToolStripBranchPosition;

            UpdateRecentProjectsMenu();
        }

        private void mnReceiveUpdate_Click(object sender, EventArgs e)
        {
            DownloadForm downloadForm = new DownloadForm();
            downloadForm.Show();
        }

        private void mnAsistentAuthentication_Click(object sender, EventArgs e)
        {
            new AsistentAuthenticationDialog().ShowDialog();
        }

        /// <summary>
        /// Opens the file without the append prompt, then runs the message loop with this form,
        /// which blocks until the form closes. If loading fails, the loop still runs, with no
        /// project open.
        /// </summary>
        public void OpenSolution(string solution)
        {
            solution = Path.GetFullPath(solution);
            OpenSolution(solution, true, true);
            Application.Run(this);
        }

        /// <summary>
        /// Opens the file and runs a full build without starting a message loop, writing each
        /// compiler message to log. Returns whether the build succeeded.
        /// </summary>
        public bool OpenSolutionAndBuild(string solution, TextWriter log)
        {
            // A relative path is made absolute first.
            solution = Path.GetFullPath(solution);
            if (!OpenSolution(solution, true, true)) return false;
            // buildLog is set after a successful open, so mnBuildAll_Click adds it to the message
            // sinks; if opening fails, nothing is built.
            buildLog = log;
            mnBuildAll_Click(null, null);
            return buildSucceeded;
        }
    }
    
}

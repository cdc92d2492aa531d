namespace GalroNix
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCloseFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExportTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRecentProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMirror = new System.Windows.Forms.ToolStripMenuItem();
            this.mnView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnToolBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ObjectInspector = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVariablesWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGrabEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOriginalSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRuntimePreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLevelAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLevelRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLevelProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnIimageLibraryDialog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnColorLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnProjectProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBuild = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCompile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGiveAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.mnResetAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBuildAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReloadComponents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnReceiveUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAsistentAuthentication = new System.Windows.Forms.ToolStripMenuItem();
            this.mnHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.statusBarPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarName = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarCoords = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarSelCoords = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarProject = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainCanvas = new ObdeNia.UI.ScrollableCanvas();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCut = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPaste = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnToolBox = new System.Windows.Forms.ToolStripButton();
            this.btnVariables = new System.Windows.Forms.ToolStripButton();
            this.btnObjInspector = new System.Windows.Forms.ToolStripButton();
            this.btnImageLibrary = new System.Windows.Forms.ToolStripButton();
            this.btnColorLibrary = new System.Windows.Forms.ToolStripButton();
            this.btnRuntimePreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnOriginalSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripLevel = new System.Windows.Forms.ToolStrip();
            this.btnLevelAdd = new System.Windows.Forms.ToolStripButton();
            this.btnLevelRemove = new System.Windows.Forms.ToolStripButton();
            this.btnLevel = new System.Windows.Forms.ToolStripButton();
            this.btnLevelList = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuLevel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripBus = new System.Windows.Forms.ToolStrip();
            this.btnBus = new System.Windows.Forms.ToolStripButton();
            this.btnBusList = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripBranch = new System.Windows.Forms.ToolStrip();
            this.btnBranch = new System.Windows.Forms.ToolStripButton();
            this.btnBranchList = new System.Windows.Forms.ToolStripComboBox();
            this.componentContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnLock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAlignHorizontally = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAlignVertically = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAlignVerticallySpacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTextPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTextDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTextUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRotate2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMirror2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnCut2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopy2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPasteComponent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDelete2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExportGrab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mnComponentProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.canvasContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnGotoLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnProjectPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnSelectAll2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPasteContext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnLevelProperties2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.toolStripLevel.SuspendLayout();
            this.toolStripBus.SuspendLayout();
            this.toolStripBranch.SuspendLayout();
            this.componentContextMenu.SuspendLayout();
            this.canvasContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnEdit,
            this.mnView,
            this.mnProject,
            this.mnBuild,
            this.mnTools,
            this.mnHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1082, 24);
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNewFile,
            this.mnOpenFile,
            this.mnSaveFile,
            this.mnCloseFile,
            this.toolStripSeparator4,
            this.mnExportTemplate,
            this.mnExportVersion,
            this.toolStripSeparator5,
            this.mnRecentProjects,
            this.toolStripSeparator6,
            this.mnExit});
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(55, 20);
            this.mnFile.Text = "mnFile";
            // 
            // mnNewFile
            // 
            this.mnNewFile.Image = IconResources._new;
            this.mnNewFile.Name = "mnNewFile";
            this.mnNewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnNewFile.Size = new System.Drawing.Size(184, 22);
            this.mnNewFile.Text = "mnNewFile";
            this.mnNewFile.Click += new System.EventHandler(this.mnNewFile_Click);
            // 
            // mnOpenFile
            // 
            this.mnOpenFile.Image = IconResources.open;
            this.mnOpenFile.Name = "mnOpenFile";
            this.mnOpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnOpenFile.Size = new System.Drawing.Size(184, 22);
            this.mnOpenFile.Text = "mnOpenFile";
            this.mnOpenFile.Click += new System.EventHandler(this.mnOpenFile_Click);
            // 
            // mnSaveFile
            // 
            this.mnSaveFile.Image = IconResources.save;
            this.mnSaveFile.Name = "mnSaveFile";
            this.mnSaveFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnSaveFile.Size = new System.Drawing.Size(184, 22);
            this.mnSaveFile.Text = "mnSaveFile";
            this.mnSaveFile.Click += new System.EventHandler(this.mnSaveFile_Click);
            // 
            // mnCloseFile
            // 
            this.mnCloseFile.Name = "mnCloseFile";
            this.mnCloseFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mnCloseFile.Size = new System.Drawing.Size(184, 22);
            this.mnCloseFile.Text = "mnCloseFile";
            this.mnCloseFile.Click += new System.EventHandler(this.mnCloseFile_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            // 
            // mnExportTemplate
            // 
            this.mnExportTemplate.Enabled = false;
            this.mnExportTemplate.Name = "mnExportTemplate";
            this.mnExportTemplate.Size = new System.Drawing.Size(184, 22);
            this.mnExportTemplate.Text = "mnExportTemplate";
            this.mnExportTemplate.Click += new System.EventHandler(this.mnExportTemplate_Click);
            // 
            // mnExportVersion
            // 
            this.mnExportVersion.Enabled = false;
            this.mnExportVersion.Name = "mnExportVersion";
            this.mnExportVersion.Size = new System.Drawing.Size(184, 22);
            this.mnExportVersion.Text = "mnExportVersion";
            this.mnExportVersion.Click += new System.EventHandler(this.mnExportVersion_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(181, 6);
            // 
            // mnRecentProjects
            // 
            this.mnRecentProjects.Name = "mnRecentProjects";
            this.mnRecentProjects.Size = new System.Drawing.Size(184, 22);
            this.mnRecentProjects.Text = "mnRecentProjects";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(181, 6);
            // 
            // mnExit
            // 
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(184, 22);
            this.mnExit.Text = "mnExit";
            this.mnExit.Click += new System.EventHandler(this.mnExit_Click);
            // 
            // mnEdit
            // 
            this.mnEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUndo,
            this.toolStripSeparator7,
            this.mnCut,
            this.mnCopy,
            this.mnPaste,
            this.mnDelete,
            this.mnSelectAll,
            this.toolStripSeparator8,
            this.mnRotate,
            this.mnMirror});
            this.mnEdit.Name = "mnEdit";
            this.mnEdit.Size = new System.Drawing.Size(57, 20);
            this.mnEdit.Text = "mnEdit";
            // 
            // mnUndo
            // 
            this.mnUndo.Name = "mnUndo";
            this.mnUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnUndo.Size = new System.Drawing.Size(179, 22);
            this.mnUndo.Text = "mnUndo";
            this.mnUndo.Click += new System.EventHandler(this.mnUndo_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(176, 6);
            // 
            // mnCut
            // 
            this.mnCut.Image = IconResources.cut;
            this.mnCut.Name = "mnCut";
            this.mnCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnCut.Size = new System.Drawing.Size(179, 22);
            this.mnCut.Text = "mnCut";
            this.mnCut.Click += new System.EventHandler(this.mnCut_Click);
            // 
            // mnCopy
            // 
            this.mnCopy.Image = IconResources.copy;
            this.mnCopy.Name = "mnCopy";
            this.mnCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnCopy.Size = new System.Drawing.Size(179, 22);
            this.mnCopy.Text = "mnCopy";
            this.mnCopy.Click += new System.EventHandler(this.mnCopy_Click);
            // 
            // mnPaste
            // 
            this.mnPaste.Image = IconResources.paste;
            this.mnPaste.Name = "mnPaste";
            this.mnPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnPaste.Size = new System.Drawing.Size(179, 22);
            this.mnPaste.Text = "mnPaste";
            this.mnPaste.Click += new System.EventHandler(this.mnPaste_Click);
            // 
            // mnDelete
            // 
            this.mnDelete.Image = IconResources.delete;
            this.mnDelete.Name = "mnDelete";
            this.mnDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnDelete.Size = new System.Drawing.Size(179, 22);
            this.mnDelete.Text = "mnDelete";
            this.mnDelete.Click += new System.EventHandler(this.mnDelete_Click);
            // 
            // mnSelectAll
            // 
            this.mnSelectAll.Name = "mnSelectAll";
            this.mnSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnSelectAll.Size = new System.Drawing.Size(179, 22);
            this.mnSelectAll.Text = "mnSelectAll";
            this.mnSelectAll.Click += new System.EventHandler(this.mnSelectAll_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(176, 6);
            // 
            // mnRotate
            // 
            this.mnRotate.Image = IconResources.rotate;
            this.mnRotate.Name = "mnRotate";
            this.mnRotate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnRotate.Size = new System.Drawing.Size(179, 22);
            this.mnRotate.Text = "mnRotate";
            this.mnRotate.Click += new System.EventHandler(this.mnRotate_Click);
            // 
            // mnMirror
            // 
            this.mnMirror.Image = IconResources.mirror;
            this.mnMirror.Name = "mnMirror";
            this.mnMirror.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mnMirror.Size = new System.Drawing.Size(179, 22);
            this.mnMirror.Text = "mnMirror";
            this.mnMirror.Click += new System.EventHandler(this.mnMirror_Click);
            // 
            // mnView
            // 
            this.mnView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnToolBox,
            this.ObjectInspector,
            this.mnVariablesWindows,
            this.mnGrabEditor,
            this.toolStripSeparator9,
            this.mnZoomIn,
            this.mnZoomOut,
            this.mnOriginalSize,
            this.toolStripSeparator10,
            this.mnRuntimePreview});
            this.mnView.Name = "mnView";
            this.mnView.Size = new System.Drawing.Size(62, 20);
            this.mnView.Text = "mnView";
            // 
            // mnToolBox
            // 
            this.mnToolBox.Image = IconResources.toolbox;
            this.mnToolBox.Name = "mnToolBox";
            this.mnToolBox.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.T)));
            this.mnToolBox.Size = new System.Drawing.Size(238, 22);
            this.mnToolBox.Text = "ToolBox";
            this.mnToolBox.Click += new System.EventHandler(this.mnToolBox_Click);
            // 
            // ObjectInspector
            // 
            this.ObjectInspector.Image = IconResources.objinsp;
            this.ObjectInspector.Name = "ObjectInspector";
            this.ObjectInspector.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.O)));
            this.ObjectInspector.Size = new System.Drawing.Size(238, 22);
            this.ObjectInspector.Text = "ObjectInspector";
            this.ObjectInspector.Click += new System.EventHandler(this.mnObjectInspector_Click);
            // 
            // mnVariablesWindows
            // 
            this.mnVariablesWindows.Image = IconResources.variables;
            this.mnVariablesWindows.Name = "mnVariablesWindows";
            this.mnVariablesWindows.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.V)));
            this.mnVariablesWindows.Size = new System.Drawing.Size(238, 22);
            this.mnVariablesWindows.Text = "VariablesWindow";
            this.mnVariablesWindows.Click += new System.EventHandler(this.mnVariablesWindows_Click);
            // 
            // mnGrabEditor
            // 
            this.mnGrabEditor.Name = "mnGrabEditor";
            this.mnGrabEditor.Size = new System.Drawing.Size(238, 22);
            this.mnGrabEditor.Text = "Editor grabů";
            this.mnGrabEditor.Click += new System.EventHandler(this.GrabEditorToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(235, 6);
            // 
            // mnZoomIn
            // 
            this.mnZoomIn.Image = IconResources.zoomIn;
            this.mnZoomIn.Name = "mnZoomIn";
            this.mnZoomIn.Size = new System.Drawing.Size(238, 22);
            this.mnZoomIn.Text = "mnZoomIn";
            this.mnZoomIn.Click += new System.EventHandler(this.mnZoomIn_Click);
            // 
            // mnZoomOut
            // 
            this.mnZoomOut.Image = IconResources.zoomOut;
            this.mnZoomOut.Name = "mnZoomOut";
            this.mnZoomOut.Size = new System.Drawing.Size(238, 22);
            this.mnZoomOut.Text = "mnZoomOut";
            this.mnZoomOut.Click += new System.EventHandler(this.mnZoomOut_Click);
            // 
            // mnOriginalSize
            // 
            this.mnOriginalSize.Image = IconResources.zoomOriginal;
            this.mnOriginalSize.Name = "mnOriginalSize";
            this.mnOriginalSize.Size = new System.Drawing.Size(238, 22);
            this.mnOriginalSize.Text = "mnOriginalSize";
            this.mnOriginalSize.Click += new System.EventHandler(this.mnOriginalSize_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(235, 6);
            // 
            // mnRuntimePreview
            // 
            this.mnRuntimePreview.Image = IconResources.runtime_preview;
            this.mnRuntimePreview.Name = "mnRuntimePreview";
            this.mnRuntimePreview.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnRuntimePreview.Size = new System.Drawing.Size(238, 22);
            this.mnRuntimePreview.Text = "mnRuntimePreview";
            this.mnRuntimePreview.Click += new System.EventHandler(this.mnRuntimePreview_Click);
            // 
            // mnProject
            // 
            this.mnProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnLevelAdd,
            this.mnLevelRemove,
            this.mnLevelProperties,
            this.toolStripSeparator11,
            this.mnIimageLibraryDialog,
            this.mnColorLibrary,
            this.toolStripSeparator13,
            this.mnProjectProperties});
            this.mnProject.Name = "mnProject";
            this.mnProject.Size = new System.Drawing.Size(74, 20);
            this.mnProject.Text = "mnProject";
            // 
            // mnLevelAdd
            // 
            this.mnLevelAdd.Image = IconResources.levelAdd;
            this.mnLevelAdd.Name = "mnLevelAdd";
            this.mnLevelAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnLevelAdd.Size = new System.Drawing.Size(244, 22);
            this.mnLevelAdd.Text = "mnLevelAdd";
            this.mnLevelAdd.Click += new System.EventHandler(this.mnLevelAdd_Click);
            // 
            // mnLevelRemove
            // 
            this.mnLevelRemove.Image = IconResources.levelRemove;
            this.mnLevelRemove.Name = "mnLevelRemove";
            this.mnLevelRemove.Size = new System.Drawing.Size(244, 22);
            this.mnLevelRemove.Text = "mnLevelRemove";
            this.mnLevelRemove.Click += new System.EventHandler(this.mnLevelRemove_Click);
            // 
            // mnLevelProperties
            // 
            this.mnLevelProperties.Image = IconResources.level;
            this.mnLevelProperties.Name = "mnLevelProperties";
            this.mnLevelProperties.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.L)));
            this.mnLevelProperties.Size = new System.Drawing.Size(244, 22);
            this.mnLevelProperties.Text = "mnLevelProperties";
            this.mnLevelProperties.Click += new System.EventHandler(this.mnLevelProperties_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(241, 6);
            // 
            // mnIimageLibraryDialog
            // 
            this.mnIimageLibraryDialog.Image = IconResources.imageLibrary;
            this.mnIimageLibraryDialog.Name = "mnIimageLibraryDialog";
            this.mnIimageLibraryDialog.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mnIimageLibraryDialog.Size = new System.Drawing.Size(244, 22);
            this.mnIimageLibraryDialog.Text = "ImageLibraryDialog";
            this.mnIimageLibraryDialog.Click += new System.EventHandler(this.mnImageLibrary_Click);
            // 
            // mnColorLibrary
            // 
            this.mnColorLibrary.Image = IconResources.colorLibrary;
            this.mnColorLibrary.Name = "mnColorLibrary";
            this.mnColorLibrary.Size = new System.Drawing.Size(244, 22);
            this.mnColorLibrary.Text = "ColorLibraryDialog";
            this.mnColorLibrary.Click += new System.EventHandler(this.mnColorLibrary_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(241, 6);
            // 
            // mnProjectProperties
            // 
            this.mnProjectProperties.Name = "mnProjectProperties";
            this.mnProjectProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnProjectProperties.Size = new System.Drawing.Size(244, 22);
            this.mnProjectProperties.Text = "mnProjectProperties";
            this.mnProjectProperties.Click += new System.EventHandler(this.mnProjectProperties_Click);
            // 
            // mnBuild
            // 
            this.mnBuild.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnResetAddress,
            this.mnCompile,
            this.mnGiveAddress,
            this.mnBuildAll});
            this.mnBuild.Name = "mnBuild";
            this.mnBuild.Size = new System.Drawing.Size(64, 20);
            this.mnBuild.Text = "mnBuild";
            // 
            // mnCompile
            // 
            this.mnCompile.Name = "mnCompile";
            this.mnCompile.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnCompile.Size = new System.Drawing.Size(208, 22);
            this.mnCompile.Text = "mnCompile";
            this.mnCompile.Click += new System.EventHandler(this.mnCompile_Click);
            // 
            // mnGiveAddress
            // 
            this.mnGiveAddress.Name = "mnGiveAddress";
            this.mnGiveAddress.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.mnGiveAddress.Size = new System.Drawing.Size(208, 22);
            this.mnGiveAddress.Text = "mnGiveAddress";
            this.mnGiveAddress.Click += new System.EventHandler(this.mnGiveAddress_Click);
            // 
            // mnResetAddress
            // 
            this.mnResetAddress.Name = "mnResetAddress";
            this.mnResetAddress.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2)));
            this.mnResetAddress.Size = new System.Drawing.Size(208, 22);
            this.mnResetAddress.Text = "mnResetAddress";
            this.mnResetAddress.Click += new System.EventHandler(this.mnResetAddress_Click);
            // 
            // mnBuildAll
            // 
            this.mnBuildAll.Name = "mnBuildAll";
            this.mnBuildAll.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.mnBuildAll.Size = new System.Drawing.Size(208, 22);
            this.mnBuildAll.Text = "mnBuildAll";
            this.mnBuildAll.Click += new System.EventHandler(this.mnBuildAll_Click);
            // 
            // mnTools
            // 
            this.mnTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnReloadComponents,
            this.toolStripMenuItem4,
            this.mnReceiveUpdate,
            this.mnAsistentAuthentication});
            this.mnTools.Name = "mnTools";
            this.mnTools.Size = new System.Drawing.Size(66, 20);
            this.mnTools.Text = "mnTools";
            // 
            // mnReloadComponents
            // 
            this.mnReloadComponents.Name = "mnReloadComponents";
            this.mnReloadComponents.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.F12)));
            this.mnReloadComponents.Size = new System.Drawing.Size(320, 22);
            this.mnReloadComponents.Text = "mnReloadComponents";
            this.mnReloadComponents.Click += new System.EventHandler(this.mnReloadComponents_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(317, 6);
            // 
            // mnReceiveUpdate
            // 
            this.mnReceiveUpdate.Name = "mnReceiveUpdate";
            this.mnReceiveUpdate.Size = new System.Drawing.Size(320, 22);
            this.mnReceiveUpdate.Text = "mnReceiveUpdate";
            this.mnReceiveUpdate.Click += new System.EventHandler(this.mnReceiveUpdate_Click);
            // 
            // mnAsistentAuthentication
            // 
            this.mnAsistentAuthentication.Name = "mnAsistentAuthentication";
            this.mnAsistentAuthentication.Size = new System.Drawing.Size(320, 22);
            this.mnAsistentAuthentication.Text = "Vytváření souboru pro přihlašování Asistentem";
            this.mnAsistentAuthentication.Click += new System.EventHandler(this.mnAsistentAuthentication_Click);
            // 
            // mnHelp
            // 
            this.mnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnAbout});
            this.mnHelp.Name = "mnHelp";
            this.mnHelp.Size = new System.Drawing.Size(62, 20);
            this.mnHelp.Text = "mnHelp";
            // 
            // mnAbout
            // 
            this.mnAbout.Name = "mnAbout";
            this.mnAbout.Size = new System.Drawing.Size(125, 22);
            this.mnAbout.Text = "mnAbout";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStripMain);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.mainCanvas);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1082, 606);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1082, 755);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStripMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripLevel);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripBus);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripBranch);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarPath,
            this.statusBarName,
            this.statusBarVersion,
            this.statusBarSize,
            this.statusBarZoom,
            this.statusBarCoords,
            this.statusBarSelCoords,
            this.statusBarProject});
            this.statusStripMain.Location = new System.Drawing.Point(0, 0);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1082, 25);
            this.statusStripMain.TabIndex = 0;
            // 
            // statusBarPath
            // 
            this.statusBarPath.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarPath.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarPath.Name = "statusBarPath";
            this.statusBarPath.Size = new System.Drawing.Size(4, 20);
            // 
            // statusBarName
            // 
            this.statusBarName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarName.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.statusBarName.Name = "statusBarName";
            this.statusBarName.Size = new System.Drawing.Size(4, 20);
            // 
            // statusBarVersion
            // 
            this.statusBarVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarVersion.Name = "statusBarVersion";
            this.statusBarVersion.Size = new System.Drawing.Size(4, 20);
            // 
            // statusBarSize
            // 
            this.statusBarSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarSize.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarSize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusBarSize.Name = "statusBarSize";
            this.statusBarSize.Size = new System.Drawing.Size(4, 20);
            // 
            // statusBarZoom
            // 
            this.statusBarZoom.AutoSize = false;
            this.statusBarZoom.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarZoom.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarZoom.Name = "statusBarZoom";
            this.statusBarZoom.Size = new System.Drawing.Size(100, 20);
            // 
            // statusBarCoords
            // 
            this.statusBarCoords.AutoSize = false;
            this.statusBarCoords.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarCoords.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarCoords.Name = "statusBarCoords";
            this.statusBarCoords.Size = new System.Drawing.Size(120, 20);
            // 
            // statusBarSelCoords
            // 
            this.statusBarSelCoords.AutoSize = false;
            this.statusBarSelCoords.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarSelCoords.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarSelCoords.Name = "statusBarSelCoords";
            this.statusBarSelCoords.Size = new System.Drawing.Size(190, 20);
            // 
            // statusBarProject
            // 
            this.statusBarProject.AutoSize = false;
            this.statusBarProject.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusBarProject.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.statusBarProject.Name = "statusBarProject";
            this.statusBarProject.Size = new System.Drawing.Size(796, 20);
            // 
            // mainCanvas
            // 
            this.mainCanvas.CanvasEnabled = true;
            this.mainCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainCanvas.Location = new System.Drawing.Point(0, 0);
            this.mainCanvas.Name = "mainCanvas";
            this.mainCanvas.Size = new System.Drawing.Size(1082, 606);
            this.mainCanvas.TabIndex = 2;
            this.mainCanvas.CanvasPaint += new System.Windows.Forms.PaintEventHandler(this.mainCanvas_CanvasPaint);
            this.mainCanvas.CanvasMouseDown += new System.Windows.Forms.MouseEventHandler(this.mainCanvas_CanvasMouseDown);
            this.mainCanvas.CanvasMouseMove += new System.Windows.Forms.MouseEventHandler(this.mainCanvas_CanvasMouseMove);
            this.mainCanvas.CanvasMouseUp += new System.Windows.Forms.MouseEventHandler(this.mainCanvas_CanvasMouseUp);
            this.mainCanvas.CanvasDoubleClick += new System.EventHandler(this.mainCanvas_CanvasDoubleClick);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave,
            this.toolStripSeparator1,
            this.btnCut,
            this.btnCopy,
            this.btnPaste,
            this.btnDelete,
            this.toolStripSeparator2,
            this.btnToolBox,
            this.btnVariables,
            this.btnObjInspector,
            this.btnImageLibrary,
            this.btnColorLibrary,
            this.btnRuntimePreview,
            this.toolStripSeparator3,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnOriginalSize});
            this.toolStripMain.Location = new System.Drawing.Point(3, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(398, 25);
            this.toolStripMain.TabIndex = 1;
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = IconResources._new;
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.ToolTipText = "mnNewFile";
            this.btnNew.Click += new System.EventHandler(this.mnNewFile_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = IconResources.open;
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 22);
            this.btnOpen.ToolTipText = "mnOpenFile";
            this.btnOpen.Click += new System.EventHandler(this.mnOpenFile_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = IconResources.save;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.ToolTipText = "mnSaveFile";
            this.btnSave.Click += new System.EventHandler(this.mnSaveFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCut
            // 
            this.btnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCut.Image = IconResources.cut;
            this.btnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(23, 22);
            this.btnCut.ToolTipText = "mnCut";
            this.btnCut.Click += new System.EventHandler(this.mnCut_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = IconResources.copy;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.ToolTipText = "mnCopy";
            this.btnCopy.Click += new System.EventHandler(this.mnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaste.Image = IconResources.paste;
            this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(23, 22);
            this.btnPaste.ToolTipText = "mnPaste";
            this.btnPaste.Click += new System.EventHandler(this.mnPaste_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = IconResources.delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.ToolTipText = "mnDelete";
            this.btnDelete.Click += new System.EventHandler(this.mnDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnToolBox
            // 
            this.btnToolBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToolBox.Image = IconResources.toolbox;
            this.btnToolBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolBox.Name = "btnToolBox";
            this.btnToolBox.Size = new System.Drawing.Size(23, 22);
            this.btnToolBox.ToolTipText = "ToolBox";
            this.btnToolBox.Click += new System.EventHandler(this.mnToolBox_Click);
            // 
            // btnVariables
            // 
            this.btnVariables.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVariables.Image = IconResources.variables;
            this.btnVariables.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVariables.Name = "btnVariables";
            this.btnVariables.Size = new System.Drawing.Size(23, 22);
            this.btnVariables.ToolTipText = "VariablesWindow";
            this.btnVariables.Click += new System.EventHandler(this.mnVariablesWindows_Click);
            // 
            // btnObjInspector
            // 
            this.btnObjInspector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjInspector.Image = IconResources.objinsp;
            this.btnObjInspector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjInspector.Name = "btnObjInspector";
            this.btnObjInspector.Size = new System.Drawing.Size(23, 22);
            this.btnObjInspector.ToolTipText = "ObjectInspector";
            this.btnObjInspector.Click += new System.EventHandler(this.mnObjectInspector_Click);
            // 
            // btnImageLibrary
            // 
            this.btnImageLibrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnImageLibrary.Image = IconResources.imageLibrary;
            this.btnImageLibrary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImageLibrary.Name = "btnImageLibrary";
            this.btnImageLibrary.Size = new System.Drawing.Size(23, 22);
            this.btnImageLibrary.ToolTipText = "ImageLibraryDialog";
            this.btnImageLibrary.Click += new System.EventHandler(this.mnImageLibrary_Click);
            // 
            // btnColorLibrary
            // 
            this.btnColorLibrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColorLibrary.Image = IconResources.colorLibrary;
            this.btnColorLibrary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColorLibrary.Name = "btnColorLibrary";
            this.btnColorLibrary.Size = new System.Drawing.Size(23, 22);
            this.btnColorLibrary.Text = "ColorLibraryDialog";
            this.btnColorLibrary.Click += new System.EventHandler(this.mnColorLibrary_Click);
            // 
            // btnRuntimePreview
            // 
            this.btnRuntimePreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRuntimePreview.Image = IconResources.runtime_preview;
            this.btnRuntimePreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRuntimePreview.Name = "btnRuntimePreview";
            this.btnRuntimePreview.Size = new System.Drawing.Size(23, 22);
            this.btnRuntimePreview.ToolTipText = "mnRuntimePreview";
            this.btnRuntimePreview.Click += new System.EventHandler(this.mnRuntimePreview_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomIn.Image = IconResources.zoomIn;
            this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(23, 22);
            this.btnZoomIn.ToolTipText = "mnZoomIn";
            this.btnZoomIn.Click += new System.EventHandler(this.mnZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomOut.Image = IconResources.zoomOut;
            this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(23, 22);
            this.btnZoomOut.ToolTipText = "mnZoomOut";
            this.btnZoomOut.Click += new System.EventHandler(this.mnZoomOut_Click);
            // 
            // btnOriginalSize
            // 
            this.btnOriginalSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOriginalSize.Image = IconResources.zoomOriginal;
            this.btnOriginalSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOriginalSize.Name = "btnOriginalSize";
            this.btnOriginalSize.Size = new System.Drawing.Size(23, 22);
            this.btnOriginalSize.ToolTipText = "mnOriginalSize";
            this.btnOriginalSize.Click += new System.EventHandler(this.mnOriginalSize_Click);
            // 
            // toolStripLevel
            // 
            this.toolStripLevel.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripLevel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLevelAdd,
            this.btnLevelRemove,
            this.btnLevel,
            this.btnLevelList,
            this.btnPrevious,
            this.btnNext});
            this.toolStripLevel.Location = new System.Drawing.Point(3, 49);
            this.toolStripLevel.Name = "toolStripLevel";
            this.toolStripLevel.Size = new System.Drawing.Size(277, 25);
            this.toolStripLevel.TabIndex = 4;
            // 
            // btnLevelAdd
            // 
            this.btnLevelAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLevelAdd.Image = IconResources.levelAdd;
            this.btnLevelAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLevelAdd.Name = "btnLevelAdd";
            this.btnLevelAdd.Size = new System.Drawing.Size(23, 22);
            this.btnLevelAdd.ToolTipText = "mnLevelAdd";
            this.btnLevelAdd.Click += new System.EventHandler(this.mnLevelAdd_Click);
            // 
            // btnLevelRemove
            // 
            this.btnLevelRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLevelRemove.Image = IconResources.levelRemove;
            this.btnLevelRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLevelRemove.Name = "btnLevelRemove";
            this.btnLevelRemove.Size = new System.Drawing.Size(23, 22);
            this.btnLevelRemove.ToolTipText = "mnLevelRemove";
            this.btnLevelRemove.Click += new System.EventHandler(this.mnLevelRemove_Click);
            // 
            // btnLevel
            // 
            this.btnLevel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLevel.Image = IconResources.level;
            this.btnLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLevel.Name = "btnLevel";
            this.btnLevel.Size = new System.Drawing.Size(23, 22);
            this.btnLevel.ToolTipText = "mnLevel";
            this.btnLevel.Click += new System.EventHandler(this.mnLevelProperties_Click);
            // 
            // btnLevelList
            // 
            this.btnLevelList.AutoSize = false;
            this.btnLevelList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLevelList.DropDown = this.menuLevel;
            this.btnLevelList.Image = IconResources.levelList;
            this.btnLevelList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLevelList.Name = "btnLevelList";
            this.btnLevelList.Size = new System.Drawing.Size(150, 22);
            this.btnLevelList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuLevel
            // 
            this.menuLevel.Name = "contextMenuStrip1";
            this.menuLevel.OwnerItem = this.btnLevelList;
            this.menuLevel.Size = new System.Drawing.Size(61, 4);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = IconResources.left;
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(23, 22);
            this.btnPrevious.ToolTipText = "btnPrevious";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = IconResources.right;
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.ToolTipText = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripBus
            // 
            this.toolStripBus.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripBus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBus,
            this.btnBusList});
            this.toolStripBus.Location = new System.Drawing.Point(3, 74);
            this.toolStripBus.Name = "toolStripBus";
            this.toolStripBus.Size = new System.Drawing.Size(187, 25);
            this.toolStripBus.TabIndex = 2;
            // 
            // btnBus
            // 
            this.btnBus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBus.Image = IconResources.busbranch;
            this.btnBus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBus.Name = "btnBus";
            this.btnBus.Size = new System.Drawing.Size(23, 22);
            this.btnBus.ToolTipText = "BusDialog";
            this.btnBus.Click += new System.EventHandler(this.btnBus_Click);
            // 
            // btnBusList
            // 
            this.btnBusList.AutoSize = false;
            this.btnBusList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btnBusList.DropDownWidth = 250;
            this.btnBusList.Name = "btnBusList";
            this.btnBusList.Size = new System.Drawing.Size(150, 23);
            this.btnBusList.SelectedIndexChanged += new System.EventHandler(this.btnBusList_SelectedIndexChanged);
            // 
            // toolStripBranch
            // 
            this.toolStripBranch.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripBranch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBranch,
            this.btnBranchList});
            this.toolStripBranch.Location = new System.Drawing.Point(3, 99);
            this.toolStripBranch.Name = "toolStripBranch";
            this.toolStripBranch.Size = new System.Drawing.Size(187, 25);
            this.toolStripBranch.TabIndex = 3;
            // 
            // btnBranch
            // 
            this.btnBranch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBranch.Image = IconResources.branch;
            this.btnBranch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBranch.Name = "btnBranch";
            this.btnBranch.Size = new System.Drawing.Size(23, 22);
            this.btnBranch.ToolTipText = "BranchDialog";
            this.btnBranch.Click += new System.EventHandler(this.btnBranch_Click);
            // 
            // btnBranchList
            // 
            this.btnBranchList.AutoSize = false;
            this.btnBranchList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btnBranchList.DropDownWidth = 250;
            this.btnBranchList.Name = "btnBranchList";
            this.btnBranchList.Size = new System.Drawing.Size(150, 23);
            this.btnBranchList.SelectedIndexChanged += new System.EventHandler(this.btnBranchList_SelectedIndexChanged);
            // 
            // componentContextMenu
            // 
            this.componentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnLock,
            this.mnAlign,
            this.mnTextPosition,
            this.mnBringToFront,
            this.mnSendToBack,
            this.mnRotate2,
            this.mnMirror2,
            this.toolStripSeparator15,
            this.mnCut2,
            this.mnCopy2,
            this.mnPasteComponent,
            this.mnDelete2,
            this.toolStripMenuItem3,
            this.mnExportGrab,
            this.toolStripSeparator17,
            this.mnComponentProperties});
            this.componentContextMenu.Name = "canvasContextMenu";
            this.componentContextMenu.Size = new System.Drawing.Size(210, 308);
            // 
            // mnLock
            // 
            this.mnLock.Image = IconResources._lock;
            this.mnLock.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mnLock.Name = "mnLock";
            this.mnLock.Size = new System.Drawing.Size(209, 22);
            this.mnLock.Text = "mnLock";
            this.mnLock.Click += new System.EventHandler(this.mnLock_Click);
            // 
            // mnAlign
            // 
            this.mnAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnAlignHorizontally,
            this.mnAlignVertically,
            this.mnAlignVerticallySpacesToolStripMenuItem});
            this.mnAlign.Name = "mnAlign";
            this.mnAlign.Size = new System.Drawing.Size(209, 22);
            this.mnAlign.Text = "mnAlign";
            // 
            // mnAlignHorizontally
            // 
            this.mnAlignHorizontally.Image = IconResources.align_horiz;
            this.mnAlignHorizontally.Name = "mnAlignHorizontally";
            this.mnAlignHorizontally.Size = new System.Drawing.Size(184, 22);
            this.mnAlignHorizontally.Text = "mnAlignHorizontally";
            this.mnAlignHorizontally.Click += new System.EventHandler(this.mnAlignHorizontally_Click);
            // 
            // mnAlignVertically
            // 
            this.mnAlignVertically.Image = IconResources.align_vertical;
            this.mnAlignVertically.Name = "mnAlignVertically";
            this.mnAlignVertically.Size = new System.Drawing.Size(184, 22);
            this.mnAlignVertically.Text = "mnAlignVertically";
            this.mnAlignVertically.Click += new System.EventHandler(this.mnAlignVertically_Click);
            // 
            // mnAlignVerticallySpacesToolStripMenuItem
            // 
            this.mnAlignVerticallySpacesToolStripMenuItem.Image = IconResources.align_vertical_spaces;
            this.mnAlignVerticallySpacesToolStripMenuItem.Name = "mnAlignVerticallySpacesToolStripMenuItem";
            this.mnAlignVerticallySpacesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.mnAlignVerticallySpacesToolStripMenuItem.Text = "Vertikálně - mezery";
            this.mnAlignVerticallySpacesToolStripMenuItem.Click += new System.EventHandler(this.mnAlignVerticallySpacesToolStripMenuItem_Click);
            // 
            // mnTextPosition
            // 
            this.mnTextPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnTextDown,
            this.mnTextUp});
            this.mnTextPosition.Name = "mnTextPosition";
            this.mnTextPosition.Size = new System.Drawing.Size(209, 22);
            this.mnTextPosition.Text = "mnTextPosition";
            // 
            // mnTextDown
            // 
            this.mnTextDown.Name = "mnTextDown";
            this.mnTextDown.Size = new System.Drawing.Size(145, 22);
            this.mnTextDown.Text = "mnTextDown";
            this.mnTextDown.Click += new System.EventHandler(this.mnTextDown_Click);
            // 
            // mnTextUp
            // 
            this.mnTextUp.Name = "mnTextUp";
            this.mnTextUp.Size = new System.Drawing.Size(145, 22);
            this.mnTextUp.Text = "mnTextUp";
            this.mnTextUp.Click += new System.EventHandler(this.mnTextUp_Click);
            // 
            // mnBringToFront
            // 
            this.mnBringToFront.Name = "mnBringToFront";
            this.mnBringToFront.Size = new System.Drawing.Size(209, 22);
            this.mnBringToFront.Text = "mnBringToFront";
            this.mnBringToFront.Click += new System.EventHandler(this.mnBringToFront_Click);
            // 
            // mnSendToBack
            // 
            this.mnSendToBack.Name = "mnSendToBack";
            this.mnSendToBack.Size = new System.Drawing.Size(209, 22);
            this.mnSendToBack.Text = "mnSendToBack";
            this.mnSendToBack.Click += new System.EventHandler(this.mnSendToBack_Click);
            // 
            // mnRotate2
            // 
            this.mnRotate2.Image = IconResources.rotate;
            this.mnRotate2.Name = "mnRotate2";
            this.mnRotate2.Size = new System.Drawing.Size(209, 22);
            this.mnRotate2.Text = "mnRotate";
            this.mnRotate2.Click += new System.EventHandler(this.mnRotate_Click);
            // 
            // mnMirror2
            // 
            this.mnMirror2.Image = IconResources.mirror;
            this.mnMirror2.Name = "mnMirror2";
            this.mnMirror2.Size = new System.Drawing.Size(209, 22);
            this.mnMirror2.Text = "mnMirror";
            this.mnMirror2.Click += new System.EventHandler(this.mnMirror_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(206, 6);
            // 
            // mnCut2
            // 
            this.mnCut2.Image = IconResources.cut;
            this.mnCut2.Name = "mnCut2";
            this.mnCut2.Size = new System.Drawing.Size(209, 22);
            this.mnCut2.Text = "mnCut";
            this.mnCut2.Click += new System.EventHandler(this.mnCut_Click);
            // 
            // mnCopy2
            // 
            this.mnCopy2.Image = IconResources.copy;
            this.mnCopy2.Name = "mnCopy2";
            this.mnCopy2.Size = new System.Drawing.Size(209, 22);
            this.mnCopy2.Text = "mnCopy";
            this.mnCopy2.Click += new System.EventHandler(this.mnCopy_Click);
            // 
            // mnPasteComponent
            // 
            this.mnPasteComponent.Image = IconResources.paste;
            this.mnPasteComponent.Name = "mnPasteComponent";
            this.mnPasteComponent.Size = new System.Drawing.Size(209, 22);
            this.mnPasteComponent.Text = "mnPaste";
            this.mnPasteComponent.Click += new System.EventHandler(this.mnPasteContext_Click);
            // 
            // mnDelete2
            // 
            this.mnDelete2.Image = IconResources.delete;
            this.mnDelete2.Name = "mnDelete2";
            this.mnDelete2.Size = new System.Drawing.Size(209, 22);
            this.mnDelete2.Text = "mnDelete";
            this.mnDelete2.Click += new System.EventHandler(this.mnDelete_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(206, 6);
            // 
            // mnExportGrab
            // 
            this.mnExportGrab.Name = "mnExportGrab";
            this.mnExportGrab.Size = new System.Drawing.Size(209, 22);
            this.mnExportGrab.Text = "mnExportGrab";
            this.mnExportGrab.Click += new System.EventHandler(this.mnExportGrab_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(206, 6);
            // 
            // mnComponentProperties
            // 
            this.mnComponentProperties.Name = "mnComponentProperties";
            this.mnComponentProperties.Size = new System.Drawing.Size(209, 22);
            this.mnComponentProperties.Text = "mnComponentProperties";
            this.mnComponentProperties.Click += new System.EventHandler(this.mnComponentProperties_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.cydevio";
            this.saveFileDialog1.Filter = "*.cydevio|*.cydevio";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.cydevio";
            this.openFileDialog1.Filter = "*.cydevio|*.cydevio";
            // 
            // canvasContextMenu
            // 
            this.canvasContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGotoLevel,
            this.mnProjectPropertiesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.mnSelectAll2,
            this.mnPasteContext,
            this.toolStripMenuItem2,
            this.mnLevelProperties2});
            this.canvasContextMenu.Name = "canvasContextMenu2";
            this.canvasContextMenu.Size = new System.Drawing.Size(183, 126);
            // 
            // mnGotoLevel
            // 
            this.mnGotoLevel.Name = "mnGotoLevel";
            this.mnGotoLevel.Size = new System.Drawing.Size(182, 22);
            this.mnGotoLevel.Text = "mnGotoLevel";
            // 
            // mnProjectPropertiesToolStripMenuItem
            // 
            this.mnProjectPropertiesToolStripMenuItem.Name = "mnProjectPropertiesToolStripMenuItem";
            this.mnProjectPropertiesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.mnProjectPropertiesToolStripMenuItem.Text = "mnProjectProperties";
            this.mnProjectPropertiesToolStripMenuItem.Click += new System.EventHandler(this.mnProjectProperties_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // mnSelectAll2
            // 
            this.mnSelectAll2.Name = "mnSelectAll2";
            this.mnSelectAll2.Size = new System.Drawing.Size(182, 22);
            this.mnSelectAll2.Text = "mnSelectAll";
            this.mnSelectAll2.Click += new System.EventHandler(this.mnSelectAll_Click);
            // 
            // mnPasteContext
            // 
            this.mnPasteContext.Image = IconResources.paste;
            this.mnPasteContext.Name = "mnPasteContext";
            this.mnPasteContext.Size = new System.Drawing.Size(182, 22);
            this.mnPasteContext.Text = "mnPaste";
            this.mnPasteContext.Click += new System.EventHandler(this.mnPasteContext_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 6);
            // 
            // mnLevelProperties2
            // 
            this.mnLevelProperties2.Name = "mnLevelProperties2";
            this.mnLevelProperties2.Size = new System.Drawing.Size(182, 22);
            this.mnLevelProperties2.Text = "mnLevelProperties";
            this.mnLevelProperties2.Click += new System.EventHandler(this.mnLevelProperties_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 755);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = IconResources.AppIcon;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripLevel.ResumeLayout(false);
            this.toolStripLevel.PerformLayout();
            this.toolStripBus.ResumeLayout(false);
            this.toolStripBus.PerformLayout();
            this.toolStripBranch.ResumeLayout(false);
            this.toolStripBranch.PerformLayout();
            this.componentContextMenu.ResumeLayout(false);
            this.canvasContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private ObdeNia.UI.ScrollableCanvas mainCanvas;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnCut;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripButton btnToolBox;
        private System.Windows.Forms.ToolStripButton btnObjInspector;
        private System.Windows.Forms.ToolStripButton btnImageLibrary;
        private System.Windows.Forms.ToolStripButton btnRuntimePreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnOriginalSize;
        private System.Windows.Forms.ToolStrip toolStripBus;
        private System.Windows.Forms.ToolStripButton btnBus;
        private System.Windows.Forms.ToolStripComboBox btnBusList;
        private System.Windows.Forms.ToolStrip toolStripBranch;
        private System.Windows.Forms.ToolStripButton btnBranch;
        private System.Windows.Forms.ToolStripComboBox btnBranchList;
        private System.Windows.Forms.ToolStrip toolStripLevel;
        private System.Windows.Forms.ToolStripButton btnLevelAdd;
        private System.Windows.Forms.ToolStripButton btnLevelRemove;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripMenuItem mnNewFile;
        private System.Windows.Forms.ToolStripMenuItem mnOpenFile;
        private System.Windows.Forms.ToolStripMenuItem mnSaveFile;
        private System.Windows.Forms.ToolStripMenuItem mnCloseFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnExportTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnRecentProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.ToolStripMenuItem mnEdit;
        private System.Windows.Forms.ToolStripMenuItem mnUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnCut;
        private System.Windows.Forms.ToolStripMenuItem mnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnPaste;
        private System.Windows.Forms.ToolStripMenuItem mnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnRotate;
        private System.Windows.Forms.ToolStripMenuItem mnView;
        private System.Windows.Forms.ToolStripMenuItem mnToolBox;
        private System.Windows.Forms.ToolStripMenuItem ObjectInspector;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnZoomIn;
        private System.Windows.Forms.ToolStripMenuItem mnZoomOut;
        private System.Windows.Forms.ToolStripMenuItem mnOriginalSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnRuntimePreview;
        private System.Windows.Forms.ToolStripMenuItem mnProject;
        private System.Windows.Forms.ToolStripMenuItem mnLevelAdd;
        private System.Windows.Forms.ToolStripMenuItem mnLevelRemove;
        private System.Windows.Forms.ToolStripMenuItem mnLevelProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnIimageLibraryDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnProjectProperties;
        private System.Windows.Forms.ToolStripMenuItem mnBuild;
        private System.Windows.Forms.ToolStripMenuItem mnCompile;
        private System.Windows.Forms.ToolStripMenuItem mnGiveAddress;
        private System.Windows.Forms.ToolStripMenuItem mnResetAddress;
        private System.Windows.Forms.ToolStripMenuItem mnBuildAll;
        private System.Windows.Forms.ToolStripMenuItem mnTools;
        private System.Windows.Forms.ToolStripMenuItem mnReloadComponents;
        private System.Windows.Forms.ToolStripMenuItem mnHelp;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        private System.Windows.Forms.ToolStripStatusLabel statusBarName;
        private System.Windows.Forms.ToolStripStatusLabel statusBarPath;
        private System.Windows.Forms.ToolStripStatusLabel statusBarZoom;
        private System.Windows.Forms.ToolStripStatusLabel statusBarCoords;
        private System.Windows.Forms.ToolStripStatusLabel statusBarProject;
        private System.Windows.Forms.ContextMenuStrip componentContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnComponentProperties;
        private System.Windows.Forms.ToolStripMenuItem mnBringToFront;
        private System.Windows.Forms.ToolStripMenuItem mnSendToBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem mnCut2;
        private System.Windows.Forms.ToolStripMenuItem mnCopy2;
        private System.Windows.Forms.ToolStripMenuItem mnPasteComponent;
        private System.Windows.Forms.ToolStripMenuItem mnDelete2;
        private System.Windows.Forms.ToolStripMenuItem mnRotate2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem mnAlign;
        private System.Windows.Forms.ToolStripMenuItem mnAlignVertically;
        private System.Windows.Forms.ToolStripMenuItem mnAlignHorizontally;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ContextMenuStrip menuLevel;
        private System.Windows.Forms.ToolStripButton btnLevel;
        private System.Windows.Forms.ToolStripDropDownButton btnLevelList;
        private System.Windows.Forms.ToolStripStatusLabel statusBarSize;
        private System.Windows.Forms.ToolStripMenuItem mnLock;
        private System.Windows.Forms.ContextMenuStrip canvasContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnLevelProperties2;
        private System.Windows.Forms.ToolStripMenuItem mnGotoLevel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnProjectPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnPasteContext;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnMirror;
        private System.Windows.Forms.ToolStripButton btnColorLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnColorLibrary;
        private System.Windows.Forms.ToolStripMenuItem mnMirror2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnExportGrab;
        private System.Windows.Forms.ToolStripButton btnVariables;
        private System.Windows.Forms.ToolStripMenuItem mnVariablesWindows;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripMenuItem mnSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnTextPosition;
        private System.Windows.Forms.ToolStripMenuItem mnTextDown;
        private System.Windows.Forms.ToolStripMenuItem mnTextUp;
        private System.Windows.Forms.ToolStripStatusLabel statusBarSelCoords;
        private System.Windows.Forms.ToolStripMenuItem mnSelectAll2;
        private System.Windows.Forms.ToolStripMenuItem mnExportVersion;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnReceiveUpdate;
        private System.Windows.Forms.ToolStripStatusLabel statusBarVersion;
        private System.Windows.Forms.ToolStripMenuItem mnGrabEditor;
        private System.Windows.Forms.ToolStripMenuItem mnAlignVerticallySpacesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnAsistentAuthentication;
    }
}

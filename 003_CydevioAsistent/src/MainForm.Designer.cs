namespace CydevioAsistent {

  partial class MainForm {

	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing) {
	  if (disposing && components != null) {
		components.Dispose();
	  }
	  base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	private void InitializeComponent() {
	  this.components = new System.ComponentModel.Container();
	  this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
	  this.mainCanvas = new ObdeNia.UI.ScrollableCanvas();
	  this.statusStripMain = new System.Windows.Forms.StatusStrip();
	  this.statusBarName = new System.Windows.Forms.ToolStripStatusLabel();
	  this.statusBarLevel = new System.Windows.Forms.ToolStripStatusLabel();
	  this.statusBarZoom = new System.Windows.Forms.ToolStripStatusLabel();
	  this.statusBarStatus = new System.Windows.Forms.ToolStripStatusLabel();
	  this.toolStripMain = new System.Windows.Forms.ToolStrip();
	  this.btnHouseList = new System.Windows.Forms.ToolStripButton();
	  this.btnPreviousLevel = new System.Windows.Forms.ToolStripButton();
	  this.btnNextLevel = new System.Windows.Forms.ToolStripButton();
	  this.btnCalendars = new System.Windows.Forms.ToolStripButton();
	  this.btnGraphGroups = new System.Windows.Forms.ToolStripButton();
	  this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
	  this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
	  this.btnZoom = new System.Windows.Forms.ToolStripButton();
	  this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
	  this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
	  this.btnSettings = new System.Windows.Forms.ToolStripButton();
	  this.btnExit = new System.Windows.Forms.ToolStripButton();
	  this.canvasContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
	  this.mnGotoLevel = new System.Windows.Forms.ToolStripMenuItem();
	  this.mnStartupLevel = new System.Windows.Forms.ToolStripMenuItem();
	  this.componentContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
	  this.mnValueSetting = new System.Windows.Forms.ToolStripMenuItem();
	  this.mnShowGraph = new System.Windows.Forms.ToolStripMenuItem();
	  this.mnAddToGroup = new System.Windows.Forms.ToolStripMenuItem();
	  this.mnServiceSetting = new System.Windows.Forms.ToolStripMenuItem();
	  this.toolStripContainer1.ContentPanel.SuspendLayout();
	  this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
	  this.toolStripContainer1.SuspendLayout();
	  this.statusStripMain.SuspendLayout();
	  this.toolStripMain.SuspendLayout();
	  this.canvasContextMenu.SuspendLayout();
	  this.componentContextMenu.SuspendLayout();
	  this.SuspendLayout();
	  // 
	  // toolStripContainer1
	  // 
	  this.toolStripContainer1.BottomToolStripPanelVisible = false;
	  this.toolStripContainer1.ContentPanel.Controls.Add(this.mainCanvas);
	  this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStripMain);
	  this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1008, 675);
	  this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
	  this.toolStripContainer1.LeftToolStripPanelVisible = false;
	  this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
	  this.toolStripContainer1.Name = "toolStripContainer1";
	  this.toolStripContainer1.RightToolStripPanelVisible = false;
	  this.toolStripContainer1.Size = new System.Drawing.Size(1008, 729);
	  this.toolStripContainer1.TabIndex = 0;
	  this.toolStripContainer1.Text = "toolStripContainer1";
	  this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
	  // 
	  // mainCanvas
	  // 
	  this.mainCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
	  this.mainCanvas.Location = new System.Drawing.Point(0, 0);
	  this.mainCanvas.Name = "mainCanvas";
	  this.mainCanvas.Size = new System.Drawing.Size(1008, 646);
	  this.mainCanvas.TabIndex = 1;
	  this.mainCanvas.CanvasPaint += new System.Windows.Forms.PaintEventHandler(this.mainCanvas_CanvasPaint);
	  this.mainCanvas.CanvasMouseDown += new System.Windows.Forms.MouseEventHandler(this.mainCanvas_CanvasMouseDown);
	  // 
	  // statusStripMain
	  // 
	  this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.statusBarName,
		this.statusBarLevel,
		this.statusBarZoom,
		this.statusBarStatus});
	  this.statusStripMain.Location = new System.Drawing.Point(0, 646);
	  this.statusStripMain.Name = "statusStripMain";
	  this.statusStripMain.Size = new System.Drawing.Size(1008, 29);
	  this.statusStripMain.TabIndex = 0;
	  this.statusStripMain.Text = "statusStrip1";
	  // 
	  // statusBarName
	  // 
	  this.statusBarName.AutoSize = false;
	  this.statusBarName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
	  this.statusBarName.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
	  this.statusBarName.Name = "statusBarName";
	  this.statusBarName.Size = new System.Drawing.Size(160, 24);
	  this.statusBarName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	  // 
	  // statusBarLevel
	  // 
	  this.statusBarLevel.AutoSize = false;
	  this.statusBarLevel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
	  this.statusBarLevel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
	  this.statusBarLevel.Name = "statusBarLevel";
	  this.statusBarLevel.Size = new System.Drawing.Size(160, 24);
	  this.statusBarLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	  // 
	  // statusBarZoom
	  // 
	  this.statusBarZoom.AutoSize = false;
	  this.statusBarZoom.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
	  this.statusBarZoom.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
	  this.statusBarZoom.Name = "statusBarZoom";
	  this.statusBarZoom.Size = new System.Drawing.Size(90, 24);
	  this.statusBarZoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	  // 
	  // statusBarStatus
	  // 
	  this.statusBarStatus.AutoSize = false;
	  this.statusBarStatus.AutoToolTip = true;
	  this.statusBarStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
	  this.statusBarStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
	  this.statusBarStatus.Name = "statusBarStatus";
	  this.statusBarStatus.Size = new System.Drawing.Size(200, 24);
	  this.statusBarStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	  // 
	  // toolStripMain
	  // 
	  this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
	  this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
	  this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
	  this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.btnHouseList,
		this.btnPreviousLevel,
		this.btnNextLevel,
		this.btnCalendars,
		this.btnGraphGroups,
		this.toolStripSeparator1,
		this.btnZoomOut,
		this.btnZoom,
		this.btnZoomIn,
		this.toolStripSeparator2,
		this.btnSettings,
		this.btnExit});
	  this.toolStripMain.Location = new System.Drawing.Point(3, 0);
	  this.toolStripMain.Name = "toolStripMain";
	  this.toolStripMain.Size = new System.Drawing.Size(774, 54);
	  this.toolStripMain.TabIndex = 0;
	  this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
	  // 
	  // btnHouseList
	  // 
	  this.btnHouseList.Image = Resources._01_house;
	  this.btnHouseList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnHouseList.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnHouseList.Name = "btnHouseList";
	  this.btnHouseList.Size = new System.Drawing.Size(91, 51);
	  this.btnHouseList.Text = "btnConnection";
	  this.btnHouseList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnPreviousLevel
	  // 
	  this.btnPreviousLevel.Image = Resources._02_previous;
	  this.btnPreviousLevel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnPreviousLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnPreviousLevel.Name = "btnPreviousLevel";
	  this.btnPreviousLevel.Size = new System.Drawing.Size(74, 51);
	  this.btnPreviousLevel.Text = "btnPrevious";
	  this.btnPreviousLevel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnNextLevel
	  // 
	  this.btnNextLevel.Image = Resources._03_next;
	  this.btnNextLevel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnNextLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnNextLevel.Name = "btnNextLevel";
	  this.btnNextLevel.Size = new System.Drawing.Size(53, 51);
	  this.btnNextLevel.Text = "btnNext";
	  this.btnNextLevel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  this.btnNextLevel.ToolTipText = "btnNext";
	  // 
	  // btnCalendars
	  // 
	  this.btnCalendars.Image = Resources._04_calendar;
	  this.btnCalendars.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnCalendars.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnCalendars.Name = "btnCalendars";
	  this.btnCalendars.Size = new System.Drawing.Size(81, 51);
	  this.btnCalendars.Text = "btnCalendars";
	  this.btnCalendars.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnGraphGroups
	  // 
	  this.btnGraphGroups.Image = Resources.groups;
	  this.btnGraphGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnGraphGroups.Name = "btnGraphGroups";
	  this.btnGraphGroups.Size = new System.Drawing.Size(99, 51);
	  this.btnGraphGroups.Text = "btnGraphGroups";
	  this.btnGraphGroups.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // toolStripSeparator1
	  // 
	  this.toolStripSeparator1.Name = "toolStripSeparator1";
	  this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
	  // 
	  // btnZoomOut
	  // 
	  this.btnZoomOut.Image = Resources._05_zoomOut;
	  this.btnZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnZoomOut.Name = "btnZoomOut";
	  this.btnZoomOut.Size = new System.Drawing.Size(81, 51);
	  this.btnZoomOut.Text = "mnZoomOut";
	  this.btnZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnZoom
	  // 
	  this.btnZoom.Image = Resources._06_zoom;
	  this.btnZoom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnZoom.Name = "btnZoom";
	  this.btnZoom.Size = new System.Drawing.Size(91, 51);
	  this.btnZoom.Text = "mnOriginalSize";
	  this.btnZoom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnZoomIn
	  // 
	  this.btnZoomIn.Image = Resources._07_zoomIn;
	  this.btnZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnZoomIn.Name = "btnZoomIn";
	  this.btnZoomIn.Size = new System.Drawing.Size(71, 51);
	  this.btnZoomIn.Text = "mnZoomIn";
	  this.btnZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // toolStripSeparator2
	  // 
	  this.toolStripSeparator2.Name = "toolStripSeparator2";
	  this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
	  // 
	  // btnSettings
	  // 
	  this.btnSettings.Image = Resources._08_settings;
	  this.btnSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnSettings.Name = "btnSettings";
	  this.btnSettings.Size = new System.Drawing.Size(71, 51);
	  this.btnSettings.Text = "btnSettings";
	  this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // btnExit
	  // 
	  this.btnExit.Image = Resources._09_exit;
	  this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
	  this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
	  this.btnExit.Name = "btnExit";
	  this.btnExit.Size = new System.Drawing.Size(47, 51);
	  this.btnExit.Text = "btnExit";
	  this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
	  // 
	  // canvasContextMenu
	  // 
	  this.canvasContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.mnGotoLevel,
		this.mnStartupLevel});
	  this.canvasContextMenu.Name = "canvasContextMenu";
	  this.canvasContextMenu.Size = new System.Drawing.Size(158, 48);
	  // 
	  // mnGotoLevel
	  // 
	  this.mnGotoLevel.Name = "mnGotoLevel";
	  this.mnGotoLevel.Size = new System.Drawing.Size(157, 22);
	  this.mnGotoLevel.Text = "mnGotoLevel";
	  // 
	  // mnStartupLevel
	  // 
	  this.mnStartupLevel.Name = "mnStartupLevel";
	  this.mnStartupLevel.Size = new System.Drawing.Size(157, 22);
	  this.mnStartupLevel.Text = "mnStartupLevel";
	  this.mnStartupLevel.Click += new System.EventHandler(this.mnStartupLevel_Click);
	  // 
	  // componentContextMenu
	  // 
	  this.componentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.mnValueSetting,
		this.mnShowGraph,
		this.mnAddToGroup,
		this.mnServiceSetting});
	  this.componentContextMenu.Name = "componentContextMenu";
	  this.componentContextMenu.Size = new System.Drawing.Size(167, 92);
	  // 
	  // mnValueSetting
	  // 
	  this.mnValueSetting.Name = "mnValueSetting";
	  this.mnValueSetting.Size = new System.Drawing.Size(166, 22);
	  this.mnValueSetting.Text = "mnValueSetting";
	  this.mnValueSetting.Click += new System.EventHandler(this.mnValueSetting_Click);
	  // 
	  // mnShowGraph
	  // 
	  this.mnShowGraph.Name = "mnShowGraph";
	  this.mnShowGraph.Size = new System.Drawing.Size(166, 22);
	  this.mnShowGraph.Text = "mnShowGraph";
	  this.mnShowGraph.Click += new System.EventHandler(this.mnShowGraph_Click);
	  // 
	  // mnAddToGroup
	  // 
	  this.mnAddToGroup.Name = "mnAddToGroup";
	  this.mnAddToGroup.Size = new System.Drawing.Size(166, 22);
	  this.mnAddToGroup.Text = "mnAddToGroup";
	  // 
	  // mnServiceSetting
	  // 
	  this.mnServiceSetting.Name = "mnServiceSetting";
	  this.mnServiceSetting.Size = new System.Drawing.Size(166, 22);
	  this.mnServiceSetting.Text = "mnServiceSetting";
	  this.mnServiceSetting.Visible = false;
	  this.mnServiceSetting.Click += new System.EventHandler(this.mnServiceSetting_Click);
	  // 
	  // MainForm
	  // 
	  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	  this.ClientSize = new System.Drawing.Size(1008, 729);
	  this.Controls.Add(this.toolStripContainer1);
	  this.KeyPreview = true;
	  this.Name = "MainForm";
	  this.Text = "MainForm";
	  this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
	  this.Load += new System.EventHandler(this.MainForm_Load);
	  this.SizeChanged += new System.EventHandler(this.MainForm_Resize);
	  this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
	  this.Resize += new System.EventHandler(this.MainForm_Resize);
	  this.toolStripContainer1.ContentPanel.ResumeLayout(false);
	  this.toolStripContainer1.ContentPanel.PerformLayout();
	  this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
	  this.toolStripContainer1.TopToolStripPanel.PerformLayout();
	  this.toolStripContainer1.ResumeLayout(false);
	  this.toolStripContainer1.PerformLayout();
	  this.statusStripMain.ResumeLayout(false);
	  this.statusStripMain.PerformLayout();
	  this.toolStripMain.ResumeLayout(false);
	  this.toolStripMain.PerformLayout();
	  this.canvasContextMenu.ResumeLayout(false);
	  this.componentContextMenu.ResumeLayout(false);
	  this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.ToolStripContainer toolStripContainer1;
	private System.Windows.Forms.StatusStrip statusStripMain;
	private System.Windows.Forms.ToolStripStatusLabel statusBarName;
	private System.Windows.Forms.ToolStrip toolStripMain;
	private System.Windows.Forms.ToolStripStatusLabel statusBarLevel;
	private System.Windows.Forms.ToolStripStatusLabel statusBarZoom;
	private System.Windows.Forms.ToolStripStatusLabel statusBarStatus;
	private System.Windows.Forms.ToolStripButton btnHouseList;
	private System.Windows.Forms.ToolStripButton btnPreviousLevel;
	private System.Windows.Forms.ToolStripButton btnNextLevel;
	private System.Windows.Forms.ToolStripButton btnCalendars;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	private System.Windows.Forms.ToolStripButton btnZoomOut;
	private System.Windows.Forms.ToolStripButton btnZoom;
	private System.Windows.Forms.ToolStripButton btnZoomIn;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
	private System.Windows.Forms.ToolStripButton btnSettings;
	private System.Windows.Forms.ToolStripButton btnExit;
	private ObdeNia.UI.ScrollableCanvas mainCanvas;
	private System.Windows.Forms.ContextMenuStrip canvasContextMenu;
	private System.Windows.Forms.ToolStripMenuItem mnGotoLevel;
	private System.Windows.Forms.ToolStripMenuItem mnStartupLevel;
	private System.Windows.Forms.ContextMenuStrip componentContextMenu;
	private System.Windows.Forms.ToolStripMenuItem mnValueSetting;
	private System.Windows.Forms.ToolStripMenuItem mnShowGraph;
	private System.Windows.Forms.ToolStripMenuItem mnServiceSetting;
	private System.Windows.Forms.ToolStripButton btnGraphGroups;
	private System.Windows.Forms.ToolStripMenuItem mnAddToGroup;
  }

}

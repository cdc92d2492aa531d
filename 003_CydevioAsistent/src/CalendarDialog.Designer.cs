namespace CydevioAsistent
{
    partial class CalendarDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSettings = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAndExit = new System.Windows.Forms.ToolStripButton();
            this.panelScrollable = new System.Windows.Forms.Panel();
            this.panelDays = new System.Windows.Forms.Panel();
            this.panelSunday = new System.Windows.Forms.Panel();
            this.imageSunday = new System.Windows.Forms.PictureBox();
            this.menuDay = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnCopyToNextDay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMonday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTuesday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWednesday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnThursday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFriday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSaturday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSunday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExtra = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnSameAsMonday = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFriday = new System.Windows.Forms.Panel();
            this.imageFriday = new System.Windows.Forms.PictureBox();
            this.panelThursday = new System.Windows.Forms.Panel();
            this.imageThursday = new System.Windows.Forms.PictureBox();
            this.panelWednsday = new System.Windows.Forms.Panel();
            this.imageWednsday = new System.Windows.Forms.PictureBox();
            this.panelTuesday = new System.Windows.Forms.Panel();
            this.imageTuesday = new System.Windows.Forms.PictureBox();
            this.panelMonday = new System.Windows.Forms.Panel();
            this.imageMonday = new System.Windows.Forms.PictureBox();
            this.panelExtra = new System.Windows.Forms.Panel();
            this.imageExtra = new System.Windows.Forms.PictureBox();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.vertiScrollBar = new System.Windows.Forms.VScrollBar();
            this.panelSaturday = new System.Windows.Forms.Panel();
            this.imageSaturday = new System.Windows.Forms.PictureBox();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.panelScrollable.SuspendLayout();
            this.panelDays.SuspendLayout();
            this.panelSunday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSunday)).BeginInit();
            this.menuDay.SuspendLayout();
            this.panelFriday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageFriday)).BeginInit();
            this.panelThursday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageThursday)).BeginInit();
            this.panelWednsday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageWednsday)).BeginInit();
            this.panelTuesday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageTuesday)).BeginInit();
            this.panelMonday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageMonday)).BeginInit();
            this.panelExtra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageExtra)).BeginInit();
            this.panelCaption.SuspendLayout();
            this.panelSaturday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageSaturday)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panelScrollable);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panelCaption);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.vertiScrollBar);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(879, 667);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(879, 726);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExit,
            this.toolStripSeparator1,
            this.btnSettings,
            this.btnSaveAndExit});
            this.toolStripMain.Location = new System.Drawing.Point(3, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(273, 59);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
            // 
            // btnExit
            // 
            this.btnExit.Image = global::CydevioAsistent.Properties.Resources._09_exit;
            this.btnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(59, 56);
            this.btnExit.Text = "btnExit";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 59);
            // 
            // btnSettings
            // 
            this.btnSettings.Image = global::CydevioAsistent.Properties.Resources._08_settings;
            this.btnSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(88, 56);
            this.btnSettings.Text = "btnSettings";
            this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnSaveAndExit
            // 
            this.btnSaveAndExit.Image = global::CydevioAsistent.Properties.Resources.save;
            this.btnSaveAndExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveAndExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAndExit.Name = "btnSaveAndExit";
            this.btnSaveAndExit.Size = new System.Drawing.Size(117, 56);
            this.btnSaveAndExit.Text = "btnSaveAndExit";
            this.btnSaveAndExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // panelScrollable
            // 
            this.panelScrollable.Controls.Add(this.panelDays);
            this.panelScrollable.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelScrollable.Location = new System.Drawing.Point(0, 26);
            this.panelScrollable.Name = "panelScrollable";
            this.panelScrollable.Size = new System.Drawing.Size(862, 638);
            this.panelScrollable.TabIndex = 2;
            // 
            // panelDays
            // 
            this.panelDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDays.Controls.Add(this.panelExtra);
            this.panelDays.Controls.Add(this.panelSunday);
            this.panelDays.Controls.Add(this.panelSaturday);
            this.panelDays.Controls.Add(this.panelFriday);
            this.panelDays.Controls.Add(this.panelThursday);
            this.panelDays.Controls.Add(this.panelWednsday);
            this.panelDays.Controls.Add(this.panelTuesday);
            this.panelDays.Controls.Add(this.panelMonday);
            this.panelDays.Location = new System.Drawing.Point(0, 0);
            this.panelDays.Name = "panelDays";
            this.panelDays.Size = new System.Drawing.Size(862, 640);
            this.panelDays.TabIndex = 2;
            // 
            // panelSunday
            // 
            this.panelSunday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSunday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSunday.Controls.Add(this.imageSunday);
            this.panelSunday.Location = new System.Drawing.Point(0, 480);
            this.panelSunday.Name = "panelSunday";
            this.panelSunday.Size = new System.Drawing.Size(861, 80);
            this.panelSunday.TabIndex = 7;
            // 
            // imageSunday
            // 
            this.imageSunday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(122)))));
            this.imageSunday.ContextMenuStrip = this.menuDay;
            this.imageSunday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSunday.Location = new System.Drawing.Point(0, 0);
            this.imageSunday.Name = "imageSunday";
            this.imageSunday.Size = new System.Drawing.Size(859, 78);
            this.imageSunday.TabIndex = 1;
            this.imageSunday.TabStop = false;
            this.imageSunday.Tag = "6";
            this.imageSunday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageSunday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageSunday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // menuDay
            // 
            this.menuDay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnCopyToNextDay,
            this.toolStripSeparator2,
            this.mnSameAsMonday});
            this.menuDay.Name = "menuDay";
            this.menuDay.Size = new System.Drawing.Size(208, 58);
            this.menuDay.Opened += new System.EventHandler(this.menuDay_Popup);
            // 
            // mnCopyToNextDay
            // 
            this.mnCopyToNextDay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnMonday,
            this.mnTuesday,
            this.mnWednesday,
            this.mnThursday,
            this.mnFriday,
            this.mnSaturday,
            this.mnSunday,
            this.mnExtra});
            this.mnCopyToNextDay.Name = "mnCopyToNextDay";
            this.mnCopyToNextDay.Size = new System.Drawing.Size(207, 24);
            this.mnCopyToNextDay.Text = "mnCopyToNextDay";
            // 
            // mnMonday
            // 
            this.mnMonday.Name = "mnMonday";
            this.mnMonday.Size = new System.Drawing.Size(179, 24);
            this.mnMonday.Tag = "0";
            this.mnMonday.Text = "dayMonday";
            this.mnMonday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnTuesday
            // 
            this.mnTuesday.Name = "mnTuesday";
            this.mnTuesday.Size = new System.Drawing.Size(179, 24);
            this.mnTuesday.Tag = "1";
            this.mnTuesday.Text = "dayTuesday";
            this.mnTuesday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnWednesday
            // 
            this.mnWednesday.Name = "mnWednesday";
            this.mnWednesday.Size = new System.Drawing.Size(179, 24);
            this.mnWednesday.Tag = "2";
            this.mnWednesday.Text = "dayWednesday";
            this.mnWednesday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnThursday
            // 
            this.mnThursday.Name = "mnThursday";
            this.mnThursday.Size = new System.Drawing.Size(179, 24);
            this.mnThursday.Tag = "3";
            this.mnThursday.Text = "dayThursday";
            this.mnThursday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnFriday
            // 
            this.mnFriday.Name = "mnFriday";
            this.mnFriday.Size = new System.Drawing.Size(179, 24);
            this.mnFriday.Tag = "4";
            this.mnFriday.Text = "dayFriday";
            this.mnFriday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnSaturday
            // 
            this.mnSaturday.Name = "mnSaturday";
            this.mnSaturday.Size = new System.Drawing.Size(179, 24);
            this.mnSaturday.Tag = "5";
            this.mnSaturday.Text = "daySaturday";
            this.mnSaturday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnSunday
            // 
            this.mnSunday.Name = "mnSunday";
            this.mnSunday.Size = new System.Drawing.Size(179, 24);
            this.mnSunday.Tag = "6";
            this.mnSunday.Text = "daySunday";
            this.mnSunday.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // mnExtra
            // 
            this.mnExtra.Name = "mnExtra";
            this.mnExtra.Size = new System.Drawing.Size(179, 24);
            this.mnExtra.Tag = "7";
            this.mnExtra.Text = "dayExtra";
            this.mnExtra.Click += new System.EventHandler(this.mnCopyToNextDay_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
            // 
            // mnSameAsMonday
            // 
            this.mnSameAsMonday.Name = "mnSameAsMonday";
            this.mnSameAsMonday.Size = new System.Drawing.Size(207, 24);
            this.mnSameAsMonday.Text = "mnSameAsMonday";
            this.mnSameAsMonday.Click += new System.EventHandler(this.mnSameAsMondayClick);
            // 
            // panelFriday
            // 
            this.panelFriday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFriday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFriday.Controls.Add(this.imageFriday);
            this.panelFriday.Location = new System.Drawing.Point(0, 320);
            this.panelFriday.Name = "panelFriday";
            this.panelFriday.Size = new System.Drawing.Size(861, 80);
            this.panelFriday.TabIndex = 5;
            // 
            // imageFriday
            // 
            this.imageFriday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(235)))), ((int)(((byte)(215)))));
            this.imageFriday.ContextMenuStrip = this.menuDay;
            this.imageFriday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageFriday.Location = new System.Drawing.Point(0, 0);
            this.imageFriday.Name = "imageFriday";
            this.imageFriday.Size = new System.Drawing.Size(859, 78);
            this.imageFriday.TabIndex = 1;
            this.imageFriday.TabStop = false;
            this.imageFriday.Tag = "4";
            this.imageFriday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageFriday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageFriday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelThursday
            // 
            this.panelThursday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelThursday.BackColor = System.Drawing.SystemColors.Control;
            this.panelThursday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelThursday.Controls.Add(this.imageThursday);
            this.panelThursday.Location = new System.Drawing.Point(0, 240);
            this.panelThursday.Name = "panelThursday";
            this.panelThursday.Size = new System.Drawing.Size(861, 80);
            this.panelThursday.TabIndex = 3;
            // 
            // imageThursday
            // 
            this.imageThursday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.imageThursday.ContextMenuStrip = this.menuDay;
            this.imageThursday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageThursday.Location = new System.Drawing.Point(0, 0);
            this.imageThursday.Name = "imageThursday";
            this.imageThursday.Size = new System.Drawing.Size(859, 78);
            this.imageThursday.TabIndex = 0;
            this.imageThursday.TabStop = false;
            this.imageThursday.Tag = "3";
            this.imageThursday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageThursday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageThursday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelWednsday
            // 
            this.panelWednsday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWednsday.BackColor = System.Drawing.SystemColors.Control;
            this.panelWednsday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWednsday.Controls.Add(this.imageWednsday);
            this.panelWednsday.Location = new System.Drawing.Point(0, 160);
            this.panelWednsday.Name = "panelWednsday";
            this.panelWednsday.Size = new System.Drawing.Size(861, 80);
            this.panelWednsday.TabIndex = 2;
            // 
            // imageWednsday
            // 
            this.imageWednsday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(235)))), ((int)(((byte)(215)))));
            this.imageWednsday.ContextMenuStrip = this.menuDay;
            this.imageWednsday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageWednsday.Location = new System.Drawing.Point(0, 0);
            this.imageWednsday.Name = "imageWednsday";
            this.imageWednsday.Size = new System.Drawing.Size(859, 78);
            this.imageWednsday.TabIndex = 0;
            this.imageWednsday.TabStop = false;
            this.imageWednsday.Tag = "2";
            this.imageWednsday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageWednsday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageWednsday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelTuesday
            // 
            this.panelTuesday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTuesday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTuesday.Controls.Add(this.imageTuesday);
            this.panelTuesday.Location = new System.Drawing.Point(0, 80);
            this.panelTuesday.Name = "panelTuesday";
            this.panelTuesday.Size = new System.Drawing.Size(861, 80);
            this.panelTuesday.TabIndex = 1;
            // 
            // imageTuesday
            // 
            this.imageTuesday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.imageTuesday.ContextMenuStrip = this.menuDay;
            this.imageTuesday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageTuesday.Location = new System.Drawing.Point(0, 0);
            this.imageTuesday.Name = "imageTuesday";
            this.imageTuesday.Size = new System.Drawing.Size(859, 78);
            this.imageTuesday.TabIndex = 0;
            this.imageTuesday.TabStop = false;
            this.imageTuesday.Tag = "1";
            this.imageTuesday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageTuesday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageTuesday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelMonday
            // 
            this.panelMonday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMonday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMonday.Controls.Add(this.imageMonday);
            this.panelMonday.Location = new System.Drawing.Point(0, 0);
            this.panelMonday.Name = "panelMonday";
            this.panelMonday.Size = new System.Drawing.Size(861, 80);
            this.panelMonday.TabIndex = 0;
            // 
            // imageMonday
            // 
            this.imageMonday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(235)))), ((int)(((byte)(215)))));
            this.imageMonday.ContextMenuStrip = this.menuDay;
            this.imageMonday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageMonday.Location = new System.Drawing.Point(0, 0);
            this.imageMonday.Name = "imageMonday";
            this.imageMonday.Size = new System.Drawing.Size(859, 78);
            this.imageMonday.TabIndex = 0;
            this.imageMonday.TabStop = false;
            this.imageMonday.Tag = "0";
            this.imageMonday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageMonday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageMonday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelExtra
            // 
            this.panelExtra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExtra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExtra.Controls.Add(this.imageExtra);
            this.panelExtra.Location = new System.Drawing.Point(0, 560);
            this.panelExtra.Name = "panelExtra";
            this.panelExtra.Size = new System.Drawing.Size(861, 80);
            this.panelExtra.TabIndex = 8;
            // 
            // imageExtra
            // 
            this.imageExtra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(222)))), ((int)(((byte)(173)))));
            this.imageExtra.ContextMenuStrip = this.menuDay;
            this.imageExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageExtra.Location = new System.Drawing.Point(0, 0);
            this.imageExtra.Name = "imageExtra";
            this.imageExtra.Size = new System.Drawing.Size(859, 78);
            this.imageExtra.TabIndex = 1;
            this.imageExtra.TabStop = false;
            this.imageExtra.Tag = "7";
            this.imageExtra.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageExtra.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageExtra.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // panelCaption
            // 
            this.panelCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCaption.Controls.Add(this.labelCaption);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(862, 26);
            this.panelCaption.TabIndex = 1;
            // 
            // labelCaption
            // 
            this.labelCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCaption.Location = new System.Drawing.Point(0, 0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(860, 24);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "-";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vertiScrollBar
            // 
            this.vertiScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vertiScrollBar.Location = new System.Drawing.Point(862, 0);
            this.vertiScrollBar.Name = "vertiScrollBar";
            this.vertiScrollBar.Size = new System.Drawing.Size(17, 667);
            this.vertiScrollBar.TabIndex = 1;
            this.vertiScrollBar.ValueChanged += new System.EventHandler(this.vertiScrollBar_ValueChanged);
            // 
            // panelSaturday
            // 
            this.panelSaturday.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSaturday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSaturday.Controls.Add(this.imageSaturday);
            this.panelSaturday.Location = new System.Drawing.Point(0, 400);
            this.panelSaturday.Name = "panelSaturday";
            this.panelSaturday.Size = new System.Drawing.Size(861, 80);
            this.panelSaturday.TabIndex = 6;
            // 
            // imageSaturday
            // 
            this.imageSaturday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(122)))));
            this.imageSaturday.ContextMenuStrip = this.menuDay;
            this.imageSaturday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageSaturday.Location = new System.Drawing.Point(0, 0);
            this.imageSaturday.Name = "imageSaturday";
            this.imageSaturday.Size = new System.Drawing.Size(859, 78);
            this.imageSaturday.TabIndex = 1;
            this.imageSaturday.TabStop = false;
            this.imageSaturday.Tag = "5";
            this.imageSaturday.Paint += new System.Windows.Forms.PaintEventHandler(this.imageMonday_Paint);
            this.imageSaturday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseDown);
            this.imageSaturday.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageMonday_MouseMove);
            // 
            // CalendarDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 726);
            this.Controls.Add(this.toolStripContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalendarDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalendarDialog";
            this.VisibleChanged += new System.EventHandler(this.CalendarDialog_VisibleChanged);
            this.Resize += new System.EventHandler(this.CalendarDialog_Resize);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.panelScrollable.ResumeLayout(false);
            this.panelDays.ResumeLayout(false);
            this.panelSunday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSunday)).EndInit();
            this.menuDay.ResumeLayout(false);
            this.panelFriday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageFriday)).EndInit();
            this.panelThursday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageThursday)).EndInit();
            this.panelWednsday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageWednsday)).EndInit();
            this.panelTuesday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageTuesday)).EndInit();
            this.panelMonday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageMonday)).EndInit();
            this.panelExtra.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageExtra)).EndInit();
            this.panelCaption.ResumeLayout(false);
            this.panelSaturday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageSaturday)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnSettings;
        private System.Windows.Forms.ToolStripButton btnSaveAndExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Panel panelDays;
        private System.Windows.Forms.Panel panelMonday;
        private System.Windows.Forms.PictureBox imageMonday;
        private System.Windows.Forms.Panel panelTuesday;
        private System.Windows.Forms.PictureBox imageTuesday;
        private System.Windows.Forms.Panel panelWednsday;
        private System.Windows.Forms.PictureBox imageWednsday;
        private System.Windows.Forms.Panel panelThursday;
        private System.Windows.Forms.PictureBox imageThursday;
        private System.Windows.Forms.Panel panelExtra;
        private System.Windows.Forms.PictureBox imageExtra;
        private System.Windows.Forms.Panel panelSunday;
        private System.Windows.Forms.PictureBox imageSunday;
        private System.Windows.Forms.Panel panelSaturday;
        private System.Windows.Forms.PictureBox imageSaturday;
        private System.Windows.Forms.Panel panelFriday;
        private System.Windows.Forms.PictureBox imageFriday;
        private System.Windows.Forms.ContextMenuStrip menuDay;
        private System.Windows.Forms.ToolStripMenuItem mnCopyToNextDay;
        private System.Windows.Forms.ToolStripMenuItem mnMonday;
        private System.Windows.Forms.ToolStripMenuItem mnTuesday;
        private System.Windows.Forms.ToolStripMenuItem mnWednesday;
        private System.Windows.Forms.ToolStripMenuItem mnThursday;
        private System.Windows.Forms.ToolStripMenuItem mnFriday;
        private System.Windows.Forms.ToolStripMenuItem mnSaturday;
        private System.Windows.Forms.ToolStripMenuItem mnSunday;
        private System.Windows.Forms.ToolStripMenuItem mnExtra;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnSameAsMonday;
        private System.Windows.Forms.VScrollBar vertiScrollBar;
        private System.Windows.Forms.Panel panelScrollable;
    }
}

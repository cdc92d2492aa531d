/*
 * A modal form edits a component's variables, history templates and description without touching
 * the component until OK is accepted. The constructor copies every variable into a working
 * dictionary and builds one input control per variable from the component's definition file. It
 * also fills the read-only providers and information lists and, for trendable classes, a grid of
 * history templates. On OK, the values are validated and written to the copies, the name is
 * checked, and only then does the working dictionary replace the component's. Cancel leaves the
 * component's own variables as they were.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using ObdeNia;
using ObdeNia.Solution;
using ObdeNia.UI;

#endregion

namespace GalroNix
{
    public class ComponentDialogAr : Form
    {
        #region Fields

        /// <summary>
        /// Component being edited. It receives the working variables only when OK succeeds.
        /// </summary>
        public CydevioComponent EdComponent;
        /// <summary>
        /// Working copies of the component's variables, keyed by variable name. Every control, the
        /// history grid and the providers list read and write these, not the component's own
        /// dictionary.
        /// </summary>
        Dictionary<string, CydevioVariable> Variables;
        /// <summary>
        /// True when the component is being added. This triggers the name check and lets bus and
        /// branch requirements be pre-filled with the solution's active bus or branch.
        /// </summary>
        bool AddNew = false;
        /// <summary>
        /// Forces the name check in CheckName even when the component's name has not changed.
        /// </summary>
        bool NameCheck = false;

        /// <summary>
        /// Placeholder shown when the description is empty. On OK, this exact text is stored back
        /// as an empty description.
        /// </summary>
        string emptyDescription = "(popis)";

        #endregion

        #region Designer

        private System.Windows.Forms.ColumnHeader columnProviderInfo;
        private System.Windows.Forms.ColumnHeader columnInfoName;
        private System.Windows.Forms.ColumnHeader columnInfoValue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabPageInformations;
        private System.Windows.Forms.ColumnHeader columnProviderRegister;
        private System.Windows.Forms.ListView listViewInformations;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView listViewProviders;
        private System.Windows.Forms.TabPage tabPageVariables;
        private System.Windows.Forms.ColumnHeader columnProviderType;
        private System.Windows.Forms.TabPage tabPageProviders;
        private System.Windows.Forms.ColumnHeader columnProviderName;
        private System.Windows.Forms.ColumnHeader columnProviderIO;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TableLayoutPanel variablesTable;
    	private System.Windows.Forms.TextBox txtDescription;
    	private System.Windows.Forms.ColumnHeader columnConnections;
		   
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    	private System.Windows.Forms.TabPage tabHistory;
    	private System.Windows.Forms.DataGridView dgvHistory;
    	/// <summary>
    	/// History grid columns: the variable name, its default template, a combo box for the user
    	/// template, and a filler column. StoreHistory reads the name from the first column and the
    	/// choice from the third, by cell index.
    	/// </summary>
    	private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    	private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    	private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
    	private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    	/// <summary>
    	/// The outer splitter puts the tabs above the description and long-info boxes.
    	/// LoadVariables moves it to give the long info a set number of text rows.
    	/// </summary>
    	private System.Windows.Forms.SplitContainer splitContainer1;
    	private System.Windows.Forms.SplitContainer splitContainer2;
    	private System.Windows.Forms.TextBox txtLongInfo;          
		  
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageVariables = new System.Windows.Forms.TabPage();
            this.variablesTable = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProviders = new System.Windows.Forms.TabPage();
            this.listViewProviders = new System.Windows.Forms.ListView();
            this.columnProviderName = new System.Windows.Forms.ColumnHeader();
            this.columnProviderType = new System.Windows.Forms.ColumnHeader();
            this.columnProviderIO = new System.Windows.Forms.ColumnHeader();
            this.columnProviderRegister = new System.Windows.Forms.ColumnHeader();
            this.columnProviderInfo = new System.Windows.Forms.ColumnHeader();
            this.columnConnections = new System.Windows.Forms.ColumnHeader();
            this.tabHistory = new System.Windows.Forms.TabPage();
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageInformations = new System.Windows.Forms.TabPage();
            this.listViewInformations = new System.Windows.Forms.ListView();
            this.columnInfoName = new System.Windows.Forms.ColumnHeader();
            this.columnInfoValue = new System.Windows.Forms.ColumnHeader();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.txtLongInfo = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.tabPageVariables.SuspendLayout();
            this.tabPageProviders.SuspendLayout();
            this.tabHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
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
            this.tabControl.Controls.Add(this.tabPageProviders);
            this.tabControl.Controls.Add(this.tabHistory);
            this.tabControl.Controls.Add(this.tabPageInformations);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(569, 394);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageVariables
            // 
            this.tabPageVariables.Controls.Add(this.variablesTable);
            this.tabPageVariables.Location = new System.Drawing.Point(4, 22);
            this.tabPageVariables.Name = "tabPageVariables";
            this.tabPageVariables.Size = new System.Drawing.Size(561, 368);
            this.tabPageVariables.TabIndex = 0;
            this.tabPageVariables.Text = "tabPageVariables";
            this.tabPageVariables.UseVisualStyleBackColor = true;
            // 
            // variablesTable
            // 
            this.variablesTable.AutoScroll = true;
            this.variablesTable.AutoSize = true;
            this.variablesTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.variablesTable.BackColor = System.Drawing.SystemColors.Control;
            this.variablesTable.ColumnCount = 1;
            this.variablesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.variablesTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variablesTable.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.variablesTable.Location = new System.Drawing.Point(0, 0);
            this.variablesTable.Margin = new System.Windows.Forms.Padding(8);
            this.variablesTable.Name = "variablesTable";
            this.variablesTable.RowCount = 1;
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.variablesTable.Size = new System.Drawing.Size(561, 368);
            this.variablesTable.TabIndex = 0;
            // 
            // tabPageProviders
            // 
            this.tabPageProviders.Controls.Add(this.listViewProviders);
            this.tabPageProviders.Location = new System.Drawing.Point(4, 22);
            this.tabPageProviders.Name = "tabPageProviders";
            this.tabPageProviders.Size = new System.Drawing.Size(561, 368);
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
                    this.columnConnections});
            this.listViewProviders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewProviders.FullRowSelect = true;
            this.listViewProviders.GridLines = true;
            this.listViewProviders.Location = new System.Drawing.Point(0, 0);
            this.listViewProviders.Name = "listViewProviders";
            this.listViewProviders.Size = new System.Drawing.Size(561, 368);
            this.listViewProviders.TabIndex = 0;
            this.listViewProviders.UseCompatibleStateImageBehavior = false;
            this.listViewProviders.View = System.Windows.Forms.View.Details;
            this.listViewProviders.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewProviders_MouseDoubleClick);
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
            // columnConnections
            // 
            this.columnConnections.Text = "txtConnected";
            this.columnConnections.Width = 150;
            // 
            // tabHistory
            // 
            this.tabHistory.Controls.Add(this.dgvHistory);
            this.tabHistory.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tabHistory.Location = new System.Drawing.Point(4, 22);
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tabHistory.Size = new System.Drawing.Size(561, 368);
            this.tabHistory.TabIndex = 7;
            this.tabHistory.Text = "Historie";
            this.tabHistory.UseVisualStyleBackColor = true;
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                    this.Column1,
                    this.Column2,
                    this.Column3,
                    this.Column4});
            this.dgvHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvHistory.Location = new System.Drawing.Point(3, 3);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(555, 362);
            this.dgvHistory.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Variable";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 160;
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "Default Template";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "User Template";
            this.Column3.Name = "Column3";
            this.Column3.Width = 130;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column4.HeaderText = "";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPageInformations
            // 
            this.tabPageInformations.Controls.Add(this.listViewInformations);
            this.tabPageInformations.Location = new System.Drawing.Point(4, 22);
            this.tabPageInformations.Name = "tabPageInformations";
            this.tabPageInformations.Size = new System.Drawing.Size(561, 368);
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
            this.listViewInformations.Size = new System.Drawing.Size(561, 368);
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
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(286, 31);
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
            this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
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
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
								| System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(4, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(569, 429);
            this.splitContainer1.SplitterDistance = 394;
            this.splitContainer1.TabIndex = 3;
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
            this.splitContainer2.Size = new System.Drawing.Size(569, 31);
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
            this.txtLongInfo.Size = new System.Drawing.Size(279, 31);
            this.txtLongInfo.TabIndex = 1;
            // 
            // ComponentDialogAr
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(576, 467);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComponentDialogAr";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ComponentDialogAr";
            this.tabControl.ResumeLayout(false);
            this.tabPageVariables.ResumeLayout(false);
            this.tabPageVariables.PerformLayout();
            this.tabPageProviders.ResumeLayout(false);
            this.tabHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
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
    
        #region Methods

        /// <summary>
        /// Order matters: the copies must exist before InitializeComponent and the loaders run, and
        /// the controls must exist before LocalizeMe, LoadVariables and LoadHistory touch them.
        /// </summary>
        public ComponentDialogAr(CydevioComponent kc, bool addnew, bool checkname)
        {
            EdComponent = kc;
            AddNew = addnew;
            NameCheck = checkname;
            Variables = new Dictionary<string, CydevioVariable>();
            // From here on, the controls bind to the copies, so edits reach kc only through
            // BtnOKClick.
            CopyToVariables(kc.Variables);
            InitializeComponent();
            LocalizeMe();

            LoadVariables();

        	LoadHistory();
        	
            // Appended after localization so the component name itself is not passed through the
            // translator.
            Text += " - " + kc.Name;
          
        }

        /// <summary>
        /// Copies each source variable for EdComponent. Each copy's Parent is a throwaway component
        /// whose Variables is the working dictionary itself, so lookups through Parent see the
        /// other copies. BtnOKClick later re-parents the copies to EdComponent.
        /// </summary>
        private void CopyToVariables(Dictionary<string, CydevioVariable> source) {
            CydevioComponent tempComponent = new CydevioComponent() { Variables = Variables };
            foreach (string name in source.Keys){
                // Dictionary.Add throws on a duplicate key, so the source must have unique names.
                // In practice it is itself a dictionary.
                Variables.Add(name, new CydevioVariable(source[name],EdComponent) {Parent = tempComponent});
            }
        }

        /// <summary>
        /// The designer texts serve as localization keys and are replaced by their translations.
        /// The history tab and its columns keep their designer text.
        /// </summary>
        void LocalizeMe() {
            Text = ObdeNia.Loc.W(Text);
            
            tabPageVariables.Text = Loc.W(tabPageVariables.Text);
            tabPageProviders.Text = Loc.W(tabPageProviders.Text);

            columnProviderName.Text = Loc.W(columnProviderName.Text);
            columnProviderType.Text = Loc.W(columnProviderType.Text);
            columnProviderIO.Text = Loc.W(columnProviderIO.Text);
            columnProviderRegister.Text = Loc.W(columnProviderRegister.Text);
            columnProviderInfo.Text = Loc.W(columnProviderInfo.Text);

            tabPageInformations.Text = Loc.W(tabPageInformations.Text);
            // These two use literal keys instead of the current column text.
            columnInfoName.Text = Loc.W("txtName");
            columnInfoValue.Text = Loc.W("txtValue");

            this.columnConnections.Text = Loc.W(this.columnConnections.Text);

            btnOK.Text = Loc.W(btnOK.Text);
            btnCancel.Text = Loc.W(btnCancel.Text);
        }
        
        
        /// <summary>
        /// Shows the history tab only for Driver, Device, Room and External components and removes
        /// it for every other class. The user-template choices and their tooltips come from the
        /// history templates file.
        /// </summary>
        private void LoadHistory(){
        	//Only display trendable components
        	List<ComponentClass> HistoryComponents=
        		new List<ComponentClass>(){ComponentClass.Driver,ComponentClass.Device,ComponentClass.Room,ComponentClass.External};
			if(!HistoryComponents.Contains(EdComponent.Properties.Class)){
        		tabControl.Controls.Remove(tabHistory);
        		return;
        	}
        	//fill template choice
        	var templateDoc=XDocument.Load(Glob.HistoryTemplatesFile);
        	// Template names, in file order. Every template element needs a name attribute, or
        	// Value throws on null.
        	List<string> templateNames=templateDoc.Root.Elements("template").Select(e=>e.Attribute("name").Value).ToList();
        	// The empty first entry means the default template. The tooltip list below gets a
        	// matching first entry so that combo item indexes and tooltip indexes stay aligned.
        	templateNames.Insert(0,"");//default
        	Column3.Items.AddRange(templateNames.ToArray());
        	//fill attributes
        	Variables.Where(v=>v.Value.Attributes.Access.RuntimeAccessible)
        		.ToList()
        		.ForEach(v=>dgvHistory.Rows.Add(v.Key,v.Value.Attributes.DefaultHistory,v.Value.Attributes.UserHistory));
			//Get tooltips for comboboxes 
			Func<XElement,string,string,string> parse=(e,attr,txt)=>{
				// Builds one tooltip line from a template attribute that is either "yes" or an
				// integer. Any other or missing value gives an empty string. For example,
				// short_history_delay="30" gives "short delay (s): \t30" plus a newline.
				int test;
				var at=e.Attribute(attr);
				if(at!=null && at.Value.Equals("yes"))
					return txt+"yes"+Environment.NewLine;
				else if (at!=null && int.TryParse(at.Value,out test))
					return txt+at.Value+Environment.NewLine;
				else
					return "";
			};
			// One tooltip text per template, joined from the five history attributes in a fixed
			// order, in the same order as templateNames after index 0.
			var toolTipTexts=templateDoc.Root.Elements("template")
				.Select(e=>
					  parse.Invoke(e,"short_history_edge","short edge: \t")
					 +parse.Invoke(e,"short_history_delay","short delay (s): \t")
					 +parse.Invoke(e,"short_history_size","short size: \t")
					 +parse.Invoke(e,"long_history_edge","long edge: \t")
					 +parse.Invoke(e,"long_history_delay","long delay (s): \t"))
				.ToList();
			// Index 0 pairs with the empty default entry inserted into the combo items.
			toolTipTexts.Insert(0,"(use default)");
			// Zero delays with ShowAlways make the tip appear at once, even while the drop-down
			// has focus.
			var tip=new ToolTip(){
				AutoPopDelay=0,
				InitialDelay=0,
				ReshowDelay=0,
				ShowAlways=true};
			//draw tooltip
			dgvHistory.EditingControlShowing +=(s,e)=>{
        		// Only the template column is a combo box, so only its editing control gets owner
        		// drawing and the tooltip.
        		var cb = e.Control as DataGridViewComboBoxEditingControl;
        		if(cb != null) {
					// Owner drawing lets each item paint itself and show its tooltip when
					// highlighted.
					cb.DrawMode = DrawMode.OwnerDrawFixed;
					cb.DrawItem += (s2, e2) =>{
						e2.DrawBackground();
						if (e2.Index < 0)
							return;
                        var curItem = cb.GetItemText(cb.Items[e2.Index]);
                        using(var b=new SolidBrush(e2.ForeColor))
                        	e2.Graphics.DrawString(curItem, e2.Font, b, e2.Bounds);
						// The tip is shown only for the highlighted item while the list is open,
						// just below and to the right of that item. The item index selects the
						// text in toolTipTexts.
						if ((e2.State & DrawItemState.Selected)==DrawItemState.Selected && cb.DroppedDown)
							tip.Show(toolTipTexts[e2.Index], cb, e2.Bounds.Right, e2.Bounds.Bottom+4);
						e2.DrawFocusRectangle(); 
			        };
					// Hides the tip when the list closes so it does not linger over the grid.
					cb.DropDownClosed+=(s2,e2)=>tip.Hide(cb);
				}
			};
        	//don't let user scroll values whilst having the popped
			dgvHistory.EditingControlShowing +=(s,e)=>{
				var cb=e.Control as DataGridViewComboBoxEditingControl;
				// With the list closed, a wheel turn is marked handled and focus moves back to the
				// grid. This stops the wheel from silently changing the selected template. With
				// the list open, the wheel scrolls the list as usual.
				if(cb!=null) cb.MouseWheel+=(s2,e2)=>{if (!cb.DroppedDown) {((HandledMouseEventArgs) e2).Handled = true; dgvHistory.Focus();}};
			};
        }
        
        /// <summary>
        /// Writes each row's user-template choice back to the working copy named in its first cell.
        /// For non-trendable classes the grid was never filled, so the method returns early.
        /// </summary>
        private void StoreHistory(){
        	List<ComponentClass> HistoryComponents=
        		new List<ComponentClass>(){ComponentClass.Driver,ComponentClass.Device,ComponentClass.Room,ComponentClass.External};
			if(!HistoryComponents.Contains(EdComponent.Properties.Class))
				return;
        	// Rows were added only for runtime-accessible variables, so only those copies get
        	// UserHistory written.
        	for(int i=0;i<dgvHistory.Rows.Count;i++)
        		Variables[(string)dgvHistory.Rows[i].Cells[0].Value].Attributes.UserHistory=(string)dgvHistory.Rows[i].Cells[2].Value;
        }
        
        /// <summary>
        /// External components are read from the solution's temporary external-components folder,
        /// and all others from the global components folder. The loaded definition supplies the
        /// layout of the variable controls, the property list and the long-info settings.
        /// </summary>
        void LoadVariables() {
            string FileName = EdComponent.Base.IsExternal ?
                Path.Combine(Path.Combine(MainForm.ActualSolution.SolutionTempPath, ObdeNia.Glob.ProjectExternalComponentsDir), EdComponent.Base.FileName) :
                Path.Combine(ObdeNia.Glob.ComponentsPath, EdComponent.Base.FileName);
            XDocument xd = XDocument.Load(FileName);
            // PlaceVariables calls PrepareVariableControl for each variable to create its control
            // inside variablesTable.
            VariableControl.PlaceVariables(
                Variables, xd.Root, variablesTable,
                PrepareVariableControl, 
                true);
            
            // Filled after the controls exist. Select controls refresh this tab again whenever
            // their choice changes.
            UpdateProvidesTab();

            //General Informations
            ListViewItem item;
            // The address row appears only for Device components whose address is set, meaning not
            // below 0. The design-time ID row likewise appears only when the ID is 0 or more.
            if (EdComponent.Properties.Class == ComponentClass.Device && EdComponent.Base.Address > -1) {
                item = new ListViewItem(Loc.W("txtDeviceAddress"));
                item.SubItems.Add(EdComponent.Base.Address.ToString());
                listViewInformations.Items.Add(item);
            }
            if (EdComponent.Base.dtID > -1) {
                item = new ListViewItem(Loc.W("txtDesignTimeID"));
                item.SubItems.Add(EdComponent.Base.dtID.ToString());
                listViewInformations.Items.Add(item);
            }

            // The file-name row is always added, followed by one row per property element of the
            // definition. Each property element must have name and value attributes.
            item = new ListViewItem(Loc.W("txtComponentFile"));
            item.SubItems.Add(EdComponent.Base.FileName);
            listViewInformations.Items.Add(item);

            //Component variables
            xd.Root.Elements("property").Select(e => new ListViewItem(new string[] {
                e.Attribute("name").Value,
                e.Attribute("value").Value
            })).ToList().ForEach(l => listViewInformations.Items.Add(l));

            // An empty description shows the placeholder, which BtnOKClick turns back into an
            // empty string.
            if (String.IsNullOrEmpty(EdComponent.Base.Description))
                txtDescription.Text = emptyDescription;
            else
                txtDescription.Text = EdComponent.Base.Description;
            
            // LongInfo is read from the element's text. Line endings are first reduced to LF and
            // then expanded to CRLF, so mixed endings all become CRLF without doubled CRs, as a
            // multiline TextBox needs.
            var longinf=xd.Root.Elements("property").FirstOrDefault(e => e.Attribute("name").Value=="LongInfo");
            if(longinf!=null)
                txtLongInfo.Text=longinf.Value.Replace("\r\n","\n").Replace("\n","\r\n").Trim();
            var rows=xd.Root.Elements("property").FirstOrDefault(e=>e.Attribute("name").Value=="LongInfoRows");
            // LongInfoRows sets the number of long-info text lines shown and defaults to 2. A
            // failed TryParse sets rowscnt to 0, so the default is set again on failure.
            int rowscnt=2;
            
            if(rows==null || !int.TryParse(rows.Attribute("value").Value,out rowscnt)) rowscnt=2;
            // Keeps rows+1 font heights below the splitter. For example, a height of 429, a font
            // height of 13 and 2 rows give a splitter distance of 429 - 39 = 390.
            splitContainer1.SplitterDistance=splitContainer1.Height-(rowscnt+1)*txtLongInfo.Font.Height;
            
            //Set Form size
            SetClientSizeCore(
                Math.Min(870, Width - tabControl.Width + variablesTable.DisplayRectangle.Width + 35),
                Math.Max(300, Height - tabControl.Height + (variablesTable.RowCount + 1) * VariableControl.MAX_HEIGHT + 45)
            );
            
            
        }


        /// <summary>
        /// Picks the control type from the variable's requirement and value type, tested in this
        /// order: provider reference, font, color, text, image, webTree, linkToProject, variable,
        /// enum, bool, select list, then a plain text box. Enum and bool controls return at once.
        /// Every other branch falls through to the shared return.
        /// </summary>
        VariableControl PrepareVariableControl(CydevioVariable kv){

            VariableControl vc = null;

            // A non-empty Requires makes this a reference to a variable that another component
            // provides.
            if(kv.Attributes.Requires != "") {

                // Only for a new component, a bus or branch requirement matching the solution's
                // active type is pre-filled with the active bus or branch full name.
                if(kv.ValueType.Name == "bus" && kv.Attributes.Requires == MainForm.ActualSolution.GetActiveBusType() && AddNew) {
                    kv.Value = MainForm.ActualSolution.GetActiveBusFullName();
                }
                if(kv.ValueType.Name == "branch" && kv.Attributes.Requires == MainForm.ActualSolution.GetActiveBranchType() && AddNew) {
                    kv.Value = MainForm.ActualSolution.GetActiveBranchFullName();
                }

                // favorites only controls for providers
                vc = new VariableControl(kv, kv.Value, MainForm.ActualSolution.ListFavoritesProviders(kv.Attributes.Requires,kv.ValueType));
                // The first button picks a provider. The " R " button opens the dialog for the
                // currently referenced name.
                vc.AddButton(new EventHandler(ShowVariableProviderDialog));
                vc.AddButton(" R ", new EventHandler(RequirersButtonClicked));
                
                // Pink marks a reference that is broken. This happens when the target is not
                // found, when its base type differs, or when any of the variable's conditions maps
                // to a current value that parses as a negative number. The null check comes first
                // so that the type comparison never runs on a missing variable.
                if(MainForm.ActualSolution.GetVariable(kv.Value) == null){
                    vc.BackColor = System.Drawing.Color.Pink;
                    
                } else if (kv.ValueType.BaseType!=MainForm.ActualSolution.GetVariable(kv.Value).ValueType.BaseType){
                	//base types (bool,int,real,string etc) must match
                    vc.BackColor = System.Drawing.Color.Pink;
                    
                } else if(kv.Attributes.HasConditions){
					Dictionary<string, CydevioCondition> curconds;
					float tmpv;
                	// curconds receives the conditions currently attached to the referenced
                	// provider, keyed like kv.Conditions.
                	MainForm.ActualSolution.ListProvidersHangs(kv.Value,null,out curconds);
                	if(kv.Conditions.Any(p=> curconds.ContainsKey(p.Key) && curconds[p.Key]!=null
						&& float.TryParse(curconds[p.Key].Value, NumberStyles.Number, Glob.NumberFormat, out tmpv) && tmpv<0))
						vc.BackColor = System.Drawing.Color.Pink;
                }

            // font control
            } else if(kv.ValueType.Name == "font") {
                // Fonts, colors and images are read-only text. The value changes only through the
                // button's dialog.
                vc = new VariableControl(kv, kv.Value);
                vc.Readonly = true;
                vc.AddButton(new EventHandler(TextFontButtonClicked));

            // color control
            } else if(kv.ValueType.Name == "color") {
                vc = new VariableControl(kv, kv.Value);
                vc.Readonly = true;
                // The control's background previews the chosen color.
                vc.BackColor = ColorLibrary.Instance.GetColor(kv.Value);
                vc.AddButton(new EventHandler(ColorButtonClicked));

            // text control
            } else if(kv.ValueType.Name == "text") {
                vc = new VariableControl(kv, kv.Value);
                vc.AddButton(new EventHandler(TextEditButtonClicked));

            // image control
            } else if(kv.ValueType.Name == "image") {
                vc = new VariableControl(kv, kv.Value);
                vc.Readonly = true;
                vc.AddButton(new EventHandler(ImageLoadButtonClicked));

			// webTree control
            } else if(kv.ValueType.Name == "webTree") {
                vc = new VariableControl(kv, kv.Value);
                vc.AddButton(new EventHandler(
		                (o, e) =>{
		                	// Offers the solution's Room components and its Web components built
		                	// from web_page.xml. The dialog's Result replaces the text only on OK.
		                	var sel1=MainForm.ActualSolution.GetComponentsNames(c=>c.Properties.Class==ComponentClass.Room);
		                	var sel2=MainForm.ActualSolution.GetComponentsNames(c=>c.Properties.Class==ComponentClass.Web && c.Base.FileName=="web_page.xml");
		                	var dialog=new WebConfigurationDialog(vc.Text,sel1,sel2);
		                	if(dialog.ShowDialog()==DialogResult.OK)
		                		vc.Text=dialog.Result;
		                })
		        );
		
			} else if(kv.ValueType.Name == "linkToProject") {
                vc = new VariableControl(kv, kv.Value);
				vc.AddButton(new EventHandler(
		                (o, e) =>{
		                	// Picks a .cydevio file and stores its path relative to the solution
		                	// folder.
		                	var fd = new OpenFileDialog();
							fd.Filter = "*.cydevio|*.cydevio";
		                	fd.InitialDirectory=MainForm.ActualSolution.SolutionPath;
							// Chooses where the dialog opens from the current text, relative to
							// the solution path. An existing folder opens there. Otherwise, an
							// existing parent folder opens with the file name preselected.
							// Otherwise, the folder above that is used if it exists.
							if(!String.IsNullOrEmpty(vc.Text)){
								FileInfo fi=null;
								// FileInfo throws on malformed paths. The error is swallowed and
								// the dialog keeps the solution folder.
								try { fi=new FileInfo(Path.Combine(MainForm.ActualSolution.SolutionPath,vc.Text));}
								catch {}
								if(fi!=null)
									if(Directory.Exists(fi.FullName))
			                			fd.InitialDirectory=fi.FullName;
									else if(Directory.Exists(fi.DirectoryName)){
			                			fd.InitialDirectory=fi.DirectoryName;
			                			fd.FileName=fi.Name;
									} else if(Directory.Exists(Directory.GetParent(fi.DirectoryName).FullName)){
										fd.InitialDirectory=Directory.GetParent(fi.DirectoryName).FullName;
									}
							}
							// The text changes only when a file is chosen. The value reaches the
							// variable later, through StoreVariables.
							if(fd.ShowDialog()==DialogResult.OK){
								Func<string,string,string> relativePath=(folder,file)=>{
									// Without a trailing separator, Uri would treat the last
									// folder as a file and the relative path would climb one level
									// too high. Example: folder C:\p and file C:\p\sub\a b.cydevio
									// give "sub/a b.cydevio". The unescape turns "%20" back into a
									// space, and the result uses forward slashes.
									if(!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
										folder+=Path.DirectorySeparatorChar.ToString();
									return Uri.UnescapeDataString(new Uri(folder).MakeRelativeUri(new Uri(file)).ToString());
								};
								vc.Text=relativePath.Invoke(MainForm.ActualSolution.SolutionPath,fd.FileName);
							}
		                })
		        );
		        	              
            } else if(kv.ValueType.BaseType == "variable") {
                vc = new VariableControl(kv, kv.Value);
                vc.AddButton(new EventHandler(ShowVariableProviderDialog));

            // Enum control
            } else if(kv.ValueType.IsEnum) {
                // Shows the localized enum entry for the current value, with every entry of the
                // enum as choices. StoreValue maps the chosen text back to a name and a value.
                vc = new VariableControl(kv,
                    ObdeNia.Solution.BravoRix.GetEnumInfo(kv.ValueType.Name, kv.Value),
                    ObdeNia.Solution.BravoRix.ListEnumInfos(kv.ValueType.Name).ToArray()
                );
                // Returns here so the shared return at the end is skipped, with the same result.
                return vc;
                
            // true/false control
            } else if(kv.ValueType.BaseType == "bool") {
                vc = new VariableControl(kv,
                    ObdeNia.Solution.BravoRix.GetBoolLocalizedName(ObdeNia.ToolFunc.StringToBool(kv.Value)),
                    ObdeNia.Solution.BravoRix.ListBoolInfos()
                );
                return vc;
                
            // from select control
            } else if(kv.varSelect.Count>0) {
                // Choosing an entry writes the value at once, not on OK, and rebuilds the
                // providers tab. That tab lists only variables whose varSelectSatisfy holds, which
                // can depend on this choice.
                vc=new VariableControl(kv,kv.Value,kv.varSelect.ToArray());
                ((ComboBox)vc.MasterControlForGotFocus).SelectedValueChanged+=(o,e)=>{kv.Value=vc.Text; UpdateProvidesTab();};
            } else {
                vc = new VariableControl(kv, kv.Value);
            }

            return vc;
        }

        /// <summary>
        /// Each button sits inside its VariableControl, so the button's parent gives the control
        /// and its variable. Unlike the other buttons, a choice here sets the variable's value at
        /// once and clears the pink error color.
        /// </summary>
        private void ShowVariableProviderDialog(object sender, System.EventArgs e) {
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            VariableProviderDialog dia = new VariableProviderDialog(vc.Variable);
            if(dia.ShowDialog() == DialogResult.OK) {
                vc.Text = dia.SelectedValue;
                vc.Variable.Value = dia.SelectedValue;
                vc.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Opens the bus dialog for the referenced name. An empty reference does nothing.
        /// </summary>
        private void RequirersButtonClicked(object sender, System.EventArgs e){
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            string name = vc.Variable.Name;
            if (!String.IsNullOrEmpty(vc.Text))
                new BusDialog(vc.Text, Loc.W("txtProvider"), false).ShowDialog();
        }

        /// <summary>
        /// Like the color, text and image handlers, this changes only the control's text.
        /// StoreVariables validates the text and writes it to the variable on OK.
        /// </summary>
        private void TextFontButtonClicked(object sender, EventArgs e) {
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            string name = vc.Variable.Name;
            TextFontDialog tfd = new TextFontDialog(vc.Text);
            if(tfd.ShowDialog() == DialogResult.OK) {
                vc.Text = tfd.FontString;
            }
        }

        /// <summary>
        /// The current color name, if any, is preselected. A new choice also updates the background
        /// preview.
        /// </summary>
        private void ColorButtonClicked(object sender, EventArgs e) {
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            string name = vc.Variable.Name;
            ColorLibraryDialog cld = new ColorLibraryDialog();
            if(vc.Text != "")
                cld.SelectedName = vc.Text;
            if(cld.ShowDialog() == DialogResult.OK) {
                vc.Text = cld.SelectedName;
                vc.BackColor = ColorLibrary.Instance.GetColor(cld.SelectedName);
            }
        }

        /// <summary>
        /// Opens a separate editor for longer text and copies the result back only on OK.
        /// </summary>
        private void TextEditButtonClicked(object sender, EventArgs e) {
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            string name = vc.Variable.Name;
            TextEditDialog ted = new TextEditDialog(vc.Text);
            if(ted.ShowDialog() == DialogResult.OK) {
                vc.Text = ted.EditedText;
            }
        }


        /// <summary>
        /// Opens the image library in selection mode, starting at the current image.
        /// </summary>
        private void ImageLoadButtonClicked(object sender, EventArgs e) {
            Button button = (Button)sender;
            VariableControl vc = (VariableControl)button.Parent;
            string name = vc.Variable.Name;
            ImageLibraryDialog ild = new ImageLibraryDialog(MainForm.ActualSolution);
            ild.SelectionDialog = true;
            ild.InitImage = vc.Text;
            if(ild.ShowDialog() == DialogResult.OK) {
                vc.Text = ild.SelectedImage;
            }
        }

        /// <summary>
        /// Rebuilds the list of what this component provides from the working copies, so unsaved
        /// select choices are reflected. Only variables with a non-empty Provides whose selection
        /// is satisfied are listed.
        /// </summary>
        private void UpdateProvidesTab() {
            listViewProviders.Items.Clear();
            // Columns are name, type, provided kind, offset, info and connections. For Bin
            // variables, the offset column holds the offset followed directly by the mask when the
            // mask is above 0. Otherwise it is empty. The connections column lists what hangs on
            // the variable's full name.
            Variables.Values
                .Where(kv => kv.Attributes.Provides != "")
                .Where(kv => kv.varSelectSatisfy)
                .Select(kv => new ListViewItem(new string[] {
                        kv.Name,
						kv.ValueType.Name,
                        kv.Attributes.Provides,
                        kv.Attributes.Bin ?
                            ((kv.Attributes.Offset).ToString() + ((kv.Attributes.Mask > 0) ? kv.Attributes.Mask.ToString() : "")
                            ) :
                            "",
                        kv.Info ,
                        ObdeNia.ToolFunc.GetHangsList(
                            MainForm.ActualSolution,
                            kv.FullName,
                            true
                        )
                 })).ToList().ForEach(l => listViewProviders.Items.Add(l));
        }

        /// <summary>
        /// The row's first column is the variable name, so component name plus "." plus that name
        /// gives the full name that the bus dialog is opened for.
        /// </summary>
        private void listViewProviders_MouseDoubleClick(object sender, MouseEventArgs e) {
            if(listViewProviders.SelectedItems.Count > 0) {
                // Only the first selected row is used.
                string fn=EdComponent.Name + "." + listViewProviders.SelectedItems[0].Text;
               	new BusDialog(fn, Loc.W("txtProvider"), false).ShowDialog();
            }
        }

        /// <summary>
        /// Store variables values.
        /// </summary>
        /// <returns>Variables is stored</returns>
        bool StoreVariables() {

            // isStored is reassigned for each variable control. The check after each control stops
            // at the first failure, marks that control pink, focuses it and shows one message.
            bool isStored = true;
            string name = "";
            string message = "";
            foreach(Object co in variablesTable.Controls) {
                // The controls are matched by type name. Other children of the table are skipped.
                if(co.GetType().Name == "VariableControl") {

                    VariableControl vc = (VariableControl)co;

                    if(vc.Variable != null) {// not to be entered when control is for multivar
                        name = vc.Variable.Name;

                        // A multi-choice control left empty fails with "must be set" without
                        // calling StoreValue.
                        if(vc.Type == VariableControl.ControlType.MultiChoise && String.IsNullOrEmpty(vc.Text)) {// ComboControl
                            message = Loc.W("errMsgMustBeSet"); isStored = false;
                        } else if(vc.Type == VariableControl.ControlType.DateTime) {
                            // Date-time controls are stored as a seconds count, not as their text.
                            isStored = StoreValue(name, ToolFunc.DateTimeToSeconds(vc.DateTime).ToString(), out message);
                        } else {
                            isStored = StoreValue(name, vc.Text, out message);
                        }

                        // The pink color stays until the value is accepted, or until a provider is
                        // chosen from ShowVariableProviderDialog.
                        if(!isStored) {
                            vc.BackColor = System.Drawing.Color.Pink;
                            vc.Focus();
                        }
                    }
                }
                // The check runs after every child, so the message appears as soon as any control
                // fails.
                if(!isStored) {
                    MessageBox.Show(
                        Loc.W("errMsgIlegalValue") + " ' " + name + " '" + Environment.NewLine + message,
                        Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                    break;
                }
            }

            // The name is checked only after all values are stored, because CheckName reads the
            // freshly written _Name copy.
            if(isStored) isStored = CheckName();
            
            // Runs even when validation failed. It writes only to the working copies, so the
            // component stays untouched unless OK later succeeds.
            StoreHistory();
            return isStored;
        }

        /// <summary>
        /// Returns false and shows a message when the name in the working copies is empty or
        /// already used by a component in the solution. The check runs only for new components,
        /// changed names or when NameCheck is set.
        /// </summary>
        bool CheckName() {
            // Throws KeyNotFoundException if the component has no _Name variable.
            string name = Variables["_Name"].Value;
            // A name that is kept and not forced skips the check entirely.
            if(AddNew || (EdComponent.Name != name) || NameCheck) {
                string errormsg = string.Empty;
                bool check = true;
                // The existing-name test comes first, so an empty name is caught only when no
                // component has that empty name. The error detail for an empty name is left blank.
                if(MainForm.ActualSolution.GetComponentByName(name) != null) {
                    errormsg = Loc.W("errMsgComponentExists") + " " + name;
                    check = false;
                } else if(string.IsNullOrEmpty(name)) {
                    errormsg = string.Empty;
                    check = false;
                }

                if(check == false) {
                    MessageBox.Show(
                        Loc.W("errMsgIlegalValue") + " ' name '" + Environment.NewLine + errormsg,
                        Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Hand
                    );
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Test kv value and store it, if succesful.
        /// </summary>
        /// <param name="name">Variable name</param>
        /// <param name="stval">Stored value</param>
        /// <param name="message">Error message if value isn't correct</param>
        /// <returns>true if value is correct and is stored</returns>
        bool StoreValue(string name, string stval, out string message) {
            // The result starts as false with an unknown-type message. A value type that matches
            // no branch below is therefore rejected with that message.
            bool result = false;
            message = Loc.W("errMsgUnknownType");
            // Throws if name is not among the working copies. The caller passes names taken from
            // the controls' own variables.
            CydevioVariable kv = Variables[name];
      
                
            // fRealVal is what the number and string checks validate, while stval is what gets
            // stored. They differ only for enums.
            string fRealVal = stval;

            // For enums, the displayed text becomes the enum name, which is stored, and its
            // underlying value, which is validated.
            if(kv.ValueType.IsEnum) {
                stval = BravoRix.GetEnumName(kv.ValueType, stval);
                fRealVal = BravoRix.GetEnumValue(kv.ValueType, stval);

            }
            // Types are checked as in GrabPropertyDialog.StoreValue: colour and image or font by
            // name first, then the base types.
            if(kv.ValueType.Name == "color") {
                if(stval.Length == 0) message = Loc.W("errMsgMustBeSet");
                else if(!ColorLibrary.Instance.IsValidColor(stval)) message = Loc.W("cemColorNotExists");
                else result = true;
            } else if(kv.ValueType.Name == "image" || kv.ValueType.Name == "font") {
                if(stval.Length == 0) message = Loc.W("errMsgMustBeSet");
                else result = true;
            } else if(kv.ValueType.BaseType == "blob" || kv.ValueType.BaseType == "variable"
                      || kv.ValueType.BaseType == "calendar" || kv.ValueType.Name == "datetime") {
                result = true;
            } else if(kv.ValueType.BaseType == "bool") {
                // A plain bool that is neither an enum nor a reference has its displayed text
                // turned back into a stored bool value.
                if(!kv.ValueType.IsEnum && kv.Attributes.Requires == "")
                    stval = BravoRix.GetBoolEnumValue(stval);
                result = true;
            } else if(BravoRix.IsNumeric(kv.ValueType) && kv.Attributes.Requires == "") {
                // Numeric and string checks fill message with the reason when the value is
                // rejected.
                result = BravoRix.CheckNumberType(fRealVal, kv.ValueType, true, out message);
            } else if(kv.ValueType.BaseType == "string" || kv.ValueType.BaseType == "keystring") {
                result = BravoRix.CheckStringType(fRealVal, kv.ValueType, out message);
            } else if(kv.Attributes.Requires != "") {
                result = true;
            }

            // The working copy changes only when the value passed its check. A rejected value
            // leaves the earlier value in place.
            if(result) kv.Value = stval;
            return result;
        }

        /// <summary>
        /// When storing fails, the dialog stays open with the error shown. The component is changed
        /// only on success.
        /// </summary>
        void BtnOKClick(object sender, System.EventArgs e) {
            if(StoreVariables()) {
                // The component now takes the working dictionary itself, not a further copy.
                EdComponent.Variables = Variables;
                // Re-parents each variable from the temporary component made in CopyToVariables to
                // the real one.
                foreach (CydevioVariable v in Variables.Values) v.Parent = EdComponent;
                EdComponent.Base.IsConsistent = true;
                // The placeholder text counts as an empty description.
                EdComponent.Base.Description = txtDescription.Text == emptyDescription ? "" : txtDescription.Text;
                // Setting DialogResult closes the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
        }
        
        #endregion
    }
}

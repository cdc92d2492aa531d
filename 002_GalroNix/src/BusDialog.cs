/*
 * Shows a bus that is named as "component.variable" on up to three tabs. The first tab lists the
 * variables that hang on the bus, with each one's component and address. The second lists the bus
 * variable's conditions, each with its own value and the current value reported by the provider.
 * The third shows the bus type and bus address and can be left out. The constructor localizes the
 * labels, sets the title, loads all lists from the current solution, and only then removes the
 * information tab if it was not asked for.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObdeNia;
using ObdeNia.Solution;
using System.Drawing;

namespace GalroNix
{
	public class BusDialog : Form
	{
		private Panel panelCondition;
		private Panel panelInfo;
		private TabPage tabPageConditions;
		private TabPage tabPageHangs;
		private TabPage tabPageInformations;
		private TabControl tabControl1;
		private ColumnHeader columnAddress;
		private Label labelInfo;
		private ListView listViewInformations;
		private ColumnHeader columnInformationsName;
		private ColumnHeader columnInformationsValue;
		private Button btnOK;
		private ListView listViewHangs;
		private ColumnHeader columnConditionCurValue;
		private ColumnHeader columnComponentName;
		private ListView listViewConditions;
		private ColumnHeader columnVariableName;
		private ColumnHeader columnConditionValue;
		private ColumnHeader columnConditionName;
		
		/// <summary>
		/// Uses the localized "BusDialog" text as the title prefix and keeps the information tab.
		/// </summary>
		public BusDialog( string busname ) : this( busname, Loc.W( "BusDialog" ), true )
		{
		}
		
		private System.ComponentModel.IContainer components = null;
		public BusDialog( string busname, string text, bool showInformations )
		{
			InitializeComponent();
			LocalizeMe();
			
			// For example, text "Bus" and busname "Motor.can" give the title "Bus - Motor.can".
			this.Text = text + " - " + busname;
			LoadData( busname );
			
			if( !showInformations )
				tabControl1.Controls.Remove( tabPageInformations );
		}
		
		void LocalizeMe()
		{
			tabPageConditions.Text      = Loc.W( tabPageConditions.Text );
			tabPageHangs.Text           = Loc.W( tabPageHangs.Text );
			tabPageInformations.Text    = Loc.W( tabPageInformations.Text );
			
			columnConditionName.Text    = Loc.W( "txtName" );
			columnConditionValue.Text   = Loc.W( "txtValue" );
			columnConditionCurValue.Text= Loc.W( "txtCurrentValue" );

			columnComponentName.Text    = Loc.W( "txtName" );
			columnVariableName.Text     = Loc.W( "txtVariable" );

			columnInformationsName.Text = Loc.W( "txtName" );
			columnAddress.Text          = Loc.W( "txtDeviceAddress" );
			columnInformationsValue.Text= Loc.W( "txtValue" );

			btnOK.Text                  = Loc.W( btnOK.Text );
		}
		
		private void LoadData( string busname )
		{
			// The first part of the split names the component, and the second part names its
			// variable.
			var splName  = ToolFunc.SplitByPoint( busname );
			Dictionary<string, CydevioCondition> conditions;
			
			// Besides returning the hanging variables, this fills conditions with the current
			// values. Its keys are used below with the bus variable's own condition keys.
			var variables = MainForm.ActualSolution.ListProvidersHangs( busname, null, out conditions );
			foreach(var variable in variables) {
				var item = new ListViewItem( variable.Parent.Name );
				item.SubItems.Add( variable.Name );
				// The address shown is the address of the hanging variable's component, not of the
				// variable itself.
				item.SubItems.Add( variable.Parent.Base.Address.ToString() );
				listViewHangs.Items.Add( item );
			}
			
			// A name that is not found falls back to an empty component, so the variable lookup
			// still runs.
			var comp = MainForm.ActualSolution.GetComponentByName( splName[0] ) ?? new CydevioComponent();
			var nvar = comp.GetVariable( splName[1] );
			
			labelInfo.Text = CydevioBusProvider.GetInfo( nvar.Attributes.Provides, "info" );
			
			if(nvar.Attributes.HasConditions)
			foreach(var key in nvar.Conditions.Keys) {
				var myCond = nvar.Conditions[key];
				// The indexer throws if ListProvidersHangs returned no entry for one of this
				// variable's condition keys.
				var parCond= conditions[key];
				
				var item = new ListViewItem( myCond.Name );
				item.SubItems.Add( myCond.Value );
				item.SubItems.Add( parCond.Value );
				listViewConditions.Items.Add( item );
			}
			
			var itemT = new ListViewItem( Loc.W( "txtBusType" ) );
			itemT.SubItems.Add( CydevioBusProvider.GetInfo( nvar.Attributes.Provides, "name" ) );
			listViewInformations.Items.Add( itemT );
			
			// A negative bus address means there is none, so no address row is added.
			if( nvar.Attributes.BusAddress >= 0 ) {
				var itemA = new ListViewItem( Loc.W( "txtBusAddress" ) );
				itemA.SubItems.Add( nvar.Attributes.BusAddress.ToString() );
				listViewInformations.Items.Add( itemA );
			}
		}
		
		void BusDialogResize(object sender, EventArgs e)
		{
			// The tab control starts at the top, so setting its height to btnOK.Top - 10 leaves a
			// 10-pixel gap above the OK button.
			tabControl1.SetBounds(tabControl1.Left, tabControl1.Top, tabControl1.Width, btnOK.Top - 10);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPageHangs = new System.Windows.Forms.TabPage();
			this.listViewHangs = new System.Windows.Forms.ListView();
			this.columnComponentName = new System.Windows.Forms.ColumnHeader();
			this.columnVariableName = new System.Windows.Forms.ColumnHeader();
			this.listViewConditions = new System.Windows.Forms.ListView();
			this.columnConditionName = new System.Windows.Forms.ColumnHeader();
			this.columnConditionValue = new System.Windows.Forms.ColumnHeader();
			this.columnConditionCurValue = new System.Windows.Forms.ColumnHeader();
			this.columnInformationsName = new System.Windows.Forms.ColumnHeader();
			this.labelInfo = new System.Windows.Forms.Label();
			this.panelCondition = new System.Windows.Forms.Panel();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabPageConditions = new System.Windows.Forms.TabPage();
			this.listViewInformations = new System.Windows.Forms.ListView();
			this.columnInformationsValue = new System.Windows.Forms.ColumnHeader();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageInformations = new System.Windows.Forms.TabPage();
			this.columnAddress = new System.Windows.Forms.ColumnHeader();
			this.tabPageHangs.SuspendLayout();
			this.panelCondition.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.tabPageConditions.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageInformations.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageHangs
			// 
			this.tabPageHangs.Controls.Add(this.listViewHangs);
			this.tabPageHangs.Location = new System.Drawing.Point(4, 22);
			this.tabPageHangs.Name = "tabPageHangs";
			this.tabPageHangs.Size = new System.Drawing.Size(282, 286);
			this.tabPageHangs.TabIndex = 1;
			this.tabPageHangs.Text = "tabPageHangs";
			this.tabPageHangs.UseVisualStyleBackColor = true;
			// 
			// listViewHangs
			// 
			this.listViewHangs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnComponentName,
									this.columnVariableName,
									this.columnAddress});
			this.listViewHangs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewHangs.FullRowSelect = true;
			this.listViewHangs.GridLines = true;
			this.listViewHangs.Location = new System.Drawing.Point(0, 0);
			this.listViewHangs.Name = "listViewHangs";
			this.listViewHangs.Size = new System.Drawing.Size(282, 286);
			this.listViewHangs.TabIndex = 0;
			this.listViewHangs.UseCompatibleStateImageBehavior = false;
			this.listViewHangs.View = System.Windows.Forms.View.Details;
			// 
			// columnComponentName
			// 
			this.columnComponentName.Text = "txtName";
			this.columnComponentName.Width = 111;
			// 
			// columnVariableName
			// 
			this.columnVariableName.Text = "txtVariable";
			this.columnVariableName.Width = 109;
			// 
			// listViewConditions
			// 
			this.listViewConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnConditionName,
									this.columnConditionValue,
									this.columnConditionCurValue});
			this.listViewConditions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewConditions.FullRowSelect = true;
			this.listViewConditions.GridLines = true;
			this.listViewConditions.Location = new System.Drawing.Point(0, 0);
			this.listViewConditions.Name = "listViewConditions";
			this.listViewConditions.Size = new System.Drawing.Size(282, 286);
			this.listViewConditions.TabIndex = 0;
			this.listViewConditions.UseCompatibleStateImageBehavior = false;
			this.listViewConditions.View = System.Windows.Forms.View.Details;
			// 
			// columnConditionName
			// 
			this.columnConditionName.Text = "txtName";
			this.columnConditionName.Width = 85;
			// 
			// columnConditionValue
			// 
			this.columnConditionValue.Text = "txtValue";
			this.columnConditionValue.Width = 93;
			// 
			// columnConditionCurValue
			// 
			this.columnConditionCurValue.Text = "txtCurrentValue";
			this.columnConditionCurValue.Width = 96;
			// 
			// columnInformationsName
			// 
			this.columnInformationsName.Text = "txtName";
			this.columnInformationsName.Width = 137;
			// 
			// labelInfo
			// 
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelInfo.Location = new System.Drawing.Point(0, 0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(280, 62);
			this.labelInfo.TabIndex = 0;
			// 
			// panelCondition
			// 
			this.panelCondition.Controls.Add(this.listViewConditions);
			this.panelCondition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCondition.Location = new System.Drawing.Point(0, 0);
			this.panelCondition.Name = "panelCondition";
			this.panelCondition.Size = new System.Drawing.Size(282, 286);
			this.panelCondition.TabIndex = 2;
			// 
			// panelInfo
			// 
			this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelInfo.Controls.Add(this.labelInfo);
			this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelInfo.Location = new System.Drawing.Point(0, 222);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(282, 64);
			this.panelInfo.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(210, 314);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "btnOK";
			// 
			// tabPageConditions
			// 
			this.tabPageConditions.Controls.Add(this.panelCondition);
			this.tabPageConditions.Location = new System.Drawing.Point(4, 22);
			this.tabPageConditions.Name = "tabPageConditions";
			this.tabPageConditions.Size = new System.Drawing.Size(282, 286);
			this.tabPageConditions.TabIndex = 0;
			this.tabPageConditions.Text = "tabPageConditions";
			this.tabPageConditions.UseVisualStyleBackColor = true;
			// 
			// listViewInformations
			// 
			this.listViewInformations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnInformationsName,
									this.columnInformationsValue});
			this.listViewInformations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewInformations.GridLines = true;
			this.listViewInformations.Location = new System.Drawing.Point(0, 0);
			this.listViewInformations.MultiSelect = false;
			this.listViewInformations.Name = "listViewInformations";
			this.listViewInformations.Size = new System.Drawing.Size(282, 222);
			this.listViewInformations.TabIndex = 3;
			this.listViewInformations.UseCompatibleStateImageBehavior = false;
			this.listViewInformations.View = System.Windows.Forms.View.Details;
			// 
			// columnInformationsValue
			// 
			this.columnInformationsValue.Text = "txtValue";
			this.columnInformationsValue.Width = 127;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPageHangs);
			this.tabControl1.Controls.Add(this.tabPageConditions);
			this.tabControl1.Controls.Add(this.tabPageInformations);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(290, 312);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageInformations
			// 
			this.tabPageInformations.Controls.Add(this.listViewInformations);
			this.tabPageInformations.Controls.Add(this.panelInfo);
			this.tabPageInformations.Location = new System.Drawing.Point(4, 22);
			this.tabPageInformations.Name = "tabPageInformations";
			this.tabPageInformations.Size = new System.Drawing.Size(282, 286);
			this.tabPageInformations.TabIndex = 4;
			this.tabPageInformations.Text = "tabPageInformations";
			this.tabPageInformations.UseVisualStyleBackColor = true;
			// 
			// columnAddress
			// 
			this.columnAddress.Text = "txtAddress";
			this.columnAddress.Width = 56;
			// 
			// BusDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(290, 343);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BusDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BusDialog";
			this.Resize += new System.EventHandler(this.BusDialogResize);
			this.tabPageHangs.ResumeLayout(false);
			this.panelCondition.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.tabPageConditions.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageInformations.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

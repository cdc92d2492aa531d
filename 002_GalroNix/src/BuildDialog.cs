/*
 * Shows compiler messages in a details list with one row per message and an icon for its type, and
 * lets the user jump to the component a message names. WriteCompileMessage appends a row and
 * scrolls to it. A click on a row passes the component behind the row's component column to the
 * select callback, and a double-click passes it to the edit callback. The Recompile button and F9
 * both call the rebuild delegate that the owner sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using ObdeNia;
using ObdeNia.Compiler;
using ObdeNia.Solution;

namespace GalroNix
{
	public class BuildDialog : Form
	{
		private ImageList imageList1;
		private System.ComponentModel.IContainer components = null;
		private Button btnOK;
		private ColumnHeader columnLevel;
		private ColumnHeader columnType;
		private ColumnHeader columnDescription;
		private ColumnHeader columnComponent;
		private ListView listViewCompile;
		private Button button1;
		
		public BuildDialog(Action<string> selectComponent, Action<string> editComponent)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			LocalizeMe();
			
			// Maps each component name to itself and each variable's full name to its owning
			// component's name, so a row can name either one.
			var str2ComponentName = new Dictionary<string, string>();
			
			var KC = MainForm.ActualSolution.Levels.SelectMany(l => l.Components).ToList();
			var KV = KC.SelectMany(c => c.Variables.Values).ToList();
			
			// Dictionary.Add throws on a duplicate key, so all component names and variable full
			// names must be distinct from each other.
			KC.ForEach(c => str2ComponentName.Add(c.Name, c.Name));
			KV.ForEach(v => str2ComponentName.Add(v.FullName, v.Parent.Name));
			Action<Action<string>> process = (action) => {
				if(action == null) return;
				if(listViewCompile.SelectedIndices.Count == 0) return;
				
				// Index 3 is the component column: sub-item 0 is the blank icon cell, 1 the
				// description, 2 the level. Text that is not in the map is ignored.
				var entry = listViewCompile.SelectedItems[0].SubItems[3].Text;
				if( str2ComponentName.ContainsKey(entry) )
					action(str2ComponentName[entry]);
			};
			
			listViewCompile.Click += (o, e) => process(selectComponent);
			listViewCompile.DoubleClick += (o,e) => process(editComponent);
		}
		void LocalizeMe()
		{
			// The designer puts lookup keys into these texts, so they are replaced with their
			// translations. The "!" type column is left as it is.
			Text                 = Loc.W( Text );
			columnDescription.Text = Loc.W("txtDescription");
			columnLevel.Text     = Loc.W("txtLevel");
			columnComponent.Text = Loc.W("txtComponent");
			btnOK.Text           = Loc.W( btnOK.Text );
		}
		
		public void WriteCompileMessage(CompilerMessage message)
		{
			var msg       = new ListViewItem("");
			// The message type's integer value picks the icon: images 0, 1 and 2 are keyed error,
			// warning and notice.
			msg.ImageIndex = (int)message.Type;
			msg.SubItems.Add(message.Description);
			msg.SubItems.Add(message.Level);
			msg.SubItems.Add(message.Component);
			
			listViewCompile.Items.Add( msg );
			
			ScrollDown();
		}
		
		void Button1Click(object sender, EventArgs e)
		{
			if(rebuild != null)
				rebuild();
		}
		/// <summary>
		/// Stays null until the owner assigns it, and then Recompile and F9 do nothing.
		/// </summary>
		public Action rebuild = null;
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// F9 still goes on to base processing after rebuild runs.
			if(keyData == Keys.F9)
				if( rebuild != null )
					rebuild();
			
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		public void ScrollDown()
		{
			// Without this guard an empty list would index -1.
			if( listViewCompile.Items.Count  > 0 )
				listViewCompile.Items[ listViewCompile.Items.Count - 1 ].EnsureVisible();
		}
		
		void btnOK_Click(object sender, EventArgs e)
		{
			Close();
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
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listViewCompile = new System.Windows.Forms.ListView();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.columnDescription = new System.Windows.Forms.ColumnHeader();
			this.columnLevel = new System.Windows.Forms.ColumnHeader();
			this.columnComponent = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.Images.AddRange(IconResources.ImageList(3));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "cmError.png");
			this.imageList1.Images.SetKeyName(1, "cmWarning.png");
			this.imageList1.Images.SetKeyName(2, "cmNotice.png");
			// 
			// listViewCompile
			// 
			this.listViewCompile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewCompile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnType,
									this.columnDescription,
									this.columnLevel,
									this.columnComponent});
			this.listViewCompile.FullRowSelect = true;
			this.listViewCompile.GridLines = true;
			this.listViewCompile.HideSelection = false;
			this.listViewCompile.Location = new System.Drawing.Point(0, 0);
			this.listViewCompile.Name = "listViewCompile";
			this.listViewCompile.Size = new System.Drawing.Size(624, 219);
			this.listViewCompile.SmallImageList = this.imageList1;
			this.listViewCompile.TabIndex = 2;
			this.listViewCompile.UseCompatibleStateImageBehavior = false;
			this.listViewCompile.View = System.Windows.Forms.View.Details;
			// 
			// columnType
			// 
			this.columnType.Text = "!";
			this.columnType.Width = 24;
			// 
			// columnDescription
			// 
			this.columnDescription.Text = "txtDescription";
			this.columnDescription.Width = 274;
			// 
			// columnLevel
			// 
			this.columnLevel.Text = "txtLevel";
			this.columnLevel.Width = 94;
			// 
			// columnComponent
			// 
			this.columnComponent.Text = "txtComponent";
			this.columnComponent.Width = 208;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(537, 225);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(456, 225);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "Recompile";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// BuildDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(624, 254);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listViewCompile);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuildDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "BuildDialog";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

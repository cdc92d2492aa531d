/*
 * Shows a grab's variables as editable controls and writes the edited values back into that grab.
 * LoadVariables reads the grab's XML configuration and hands its variables element to
 * VariableControl.PlaceVariables. PrepareVariableControl builds each control, choosing the control
 * and its picker button by the variable's type. After any edit, InitReEval stores that one value,
 * has the grab re-evaluate its local variables, and rewrites every control from the results. OK
 * stores the controls one by one and closes the dialog only if none fails.
 */
#region Using directives

using System;
using System.Xml.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.UI;

using ObdeNia.Solution;

#endregion
namespace GalroNix
{
	/// <summary>
	/// Dialog for editing the variables of a grab.
	/// </summary>
	public class GrabPropertyDialog : Form
	{
		/// <summary>
		/// StoreValue assigns values to entries looked up by name in this grab's Variables. It does
		/// this for one control on each edit through InitReEval, and for every control on OK.
		/// </summary>
		public ObdeNia.Solution.ComponentsGrab editedGrab;
		/// <summary>
		/// XML text used as the grab configuration only when the grab has no file name. In every
		/// other case the file from GrabsPathFileName is loaded and this text is ignored.
		/// </summary>
		string xmlContent;

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabPage tabPageVariables;
		private System.Windows.Forms.TableLayoutPanel variablesTable;
		private System.Windows.Forms.TabControl tabControl;
		private System.ComponentModel.IContainer components = null;

		public GrabPropertyDialog(ObdeNia.Solution.ComponentsGrab grab, string xmlContent)
		{
			editedGrab = grab;
            this.xmlContent = xmlContent;
			// The controls must exist before LocalizeMe reads their designer texts.
			InitializeComponent();
			LocalizeMe();
			// Overwrites the title that LocalizeMe just translated, so the grab name appears
			// untranslated.
			Text  = editedGrab.Name;
            // A missing file, malformed XML or other failure while loading is reported in a
            // message box. The dialog still opens.
            try
            {
                LoadVariables();
            }
            catch(Exception ex) 
            {
                MessageBox.Show("Grab ConstructME! Error while loading properties and variables" + Environment.NewLine + ex.Message, "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
		/// <summary>
		/// The designer texts are control names; Loc.W uses them as keys to get the displayed
		/// wording.
		/// </summary>
		void LocalizeMe() {
			Text = Loc.W(Text);
			tabPageVariables.Text = Loc.W(tabPageVariables.Text);

			btnOK.Text = Loc.W(btnOK.Text);
			btnCancel.Text = Loc.W(btnCancel.Text);
		}
		
		private void LoadVariables() {
            XDocument cfg;
            // An empty file name together with non-empty xmlContent parses the text. Any other
            // combination, including both empty, loads from the grab path.
            if (string.IsNullOrEmpty(editedGrab.FileName) && !string.IsNullOrEmpty(this.xmlContent))
            {
                cfg = XDocument.Parse(this.xmlContent);
            }
            else
            {
                cfg = XDocument.Load(ObdeNia.Solution.ComponentsGrab.GrabsPathFileName(editedGrab.FileName));
            }
			// XElement.Element returns null when the root has no child named variables; that null
			// is passed on unchanged.
			XElement varsElement = cfg.Root.Element("variables");
			ObdeNia.UI.VariableControl.PlaceVariables(editedGrab.Variables, varsElement, variablesTable,  PrepareVariableControl, true);
			
			// Width is the space outside the tab control plus 275 per table column plus 30, capped
			// at 870. With 4 columns, 4*275+30 = 1130 before the outside space, so the cap
			// applies. Height gets one extra row of MAX_HEIGHT plus 35 and is at least 300.
			this.SetClientSizeCore(Math.Min(870, this.Width-tabControl.Width + variablesTable.ColumnCount*275+30), Math.Max(300,this.Height-tabControl.Height + (variablesTable.RowCount+1)*VariableControl.MAX_HEIGHT +35));
		}
		
		/// <summary>
		/// Generates a VariableControl for a variable based on it's ValueType
		/// </summary>
		/// <param name="kb">Variable to be used</param>
		/// <returns>VariableControl with it's text set to the value of variable, not assignet to any container</returns>
		VariableControl PrepareVariableControl(ObdeNia.Solution.CydevioVariable kb) {
			VariableControl variableControl = null;
			// A requirement is checked before the type, so a required variable always gets a
			// favorites list and a provider button, whatever its type.
			if(kb.Attributes.Requires != "") {
				// A bus or branch variable whose requirement matches the active solution's bus or
				// branch type is prefilled with that active full name.
				if(kb.ValueType.Name == "bus" && kb.Attributes.Requires == MainForm.ActualSolution.GetActiveBusType()) 	kb.Value = MainForm.ActualSolution.GetActiveBusFullName();
				if(kb.ValueType.Name == "branch" && kb.Attributes.Requires == MainForm.ActualSolution.GetActiveBranchType()) kb.Value = MainForm.ActualSolution.GetActiveBranchFullName();
				// Seeds RuntimeValue from Value only when no runtime value is set yet.
				if(string.IsNullOrEmpty(kb.RuntimeValue)) kb.RuntimeValue = string.Copy(kb.Value);
				variableControl = new VariableControl(kb, kb.Value, MainForm.ActualSolution.ListFavoritesProviders(kb.Attributes.Requires, kb.ValueType));
				variableControl.AddButton(new EventHandler(ShowVariableProviderDialog));
			} else if(kb.ValueType.Name == "font") {
				variableControl = new VariableControl(kb, kb.Value);
				variableControl.Readonly = true;
				variableControl.AddButton(new EventHandler(TextFontButtonClicked));
			} else if(kb.ValueType.Name == "color") {
				variableControl = new VariableControl(kb, kb.Value);
				variableControl.Readonly = true;
				variableControl.BackColor = ColorLibrary.Instance.GetColor(kb.Value);
				variableControl.AddButton(new EventHandler(ColorButtonClicked));
			} else if(kb.ValueType.Name == "text") {
				variableControl = new VariableControl(kb, kb.Value);
				variableControl.AddButton(new EventHandler(TextEditButtonClicked));
			} else if(kb.ValueType.Name == "image") {
				variableControl = new VariableControl(kb, kb.Value);
				variableControl.Readonly = true;
				variableControl.AddButton(new EventHandler(ImageLoadButtonClicked));
			} else if(kb.ValueType.BaseType == "variable") {
				variableControl = new VariableControl(kb, kb.Value);
				variableControl.AddButton(new EventHandler(ShowVariableProviderDialog));
     		} else if(kb.ValueType.IsEnum) {
				// Enums display an info text and offer every info as a choice; StoreValue converts
				// the chosen text back through GetEnumName and GetEnumValue.
				variableControl = new VariableControl(kb, BravoRix.GetEnumInfo(kb.ValueType.Name, kb.Value), BravoRix.ListEnumInfos(kb.ValueType.Name).ToArray());
			} else if(kb.ValueType.BaseType == "bool") {
				// Booleans are shown by localized name; StoreValue turns that name back into a
				// stored value with GetBoolEnumValue.
				variableControl = new VariableControl(kb, BravoRix.GetBoolLocalizedName(ToolFunc.StringToBool(kb.Value)), BravoRix.ListBoolInfos());
			} else {
				variableControl = new VariableControl(kb, kb.Value);				
			}
			// Every control, whichever branch built it, reports evaluation through InitReEval.
			variableControl.OnDoEvaluation += variableControl_OnFocusLost;
			return variableControl;		
		}
		
		void variableControl_OnFocusLost (object sender) {
			VariableControl vc;
			vc = (VariableControl)sender;
			InitReEval(vc);
		}
		
		/// <summary>
		/// Calls first to evaluate variables and then a routine that checks if one needs to refresh the value of some variables
		/// </summary>
		void InitReEval(VariableControl variableControl) {
			// The focus-lost event is turned off while storing and refreshing, because
			// StoreVariable can move focus and show a message box. It is turned back on whether or
			// not storing succeeded.
			variableControl.FireFocusLostEvent = false;
			if(StoreVariable(variableControl)) {
				// Marks the variable just set by the user before the grab re-evaluates its local
				// variables against the global set. Nothing is evaluated or refreshed if the value
				// was rejected.
				variableControl.Variable.DontTouch = true;
				editedGrab.EvalLocalVariables(GlobalVariables.Instance);
				RefreshVaribles();
			}
			variableControl.FireFocusLostEvent = true;
		}
		void ShowVariableProviderDialog(object sender, EventArgs e) {
			VariableProviderDialog vpd;
			Button bt = (Button)sender;
			// Picker buttons are direct children of their VariableControl, which lets each handler
			// find the control through Parent.
			VariableControl variableControl = (VariableControl)bt.Parent;

			vpd = new VariableProviderDialog(variableControl.Variable);
			if(vpd.ShowDialog() == DialogResult.OK) {
				variableControl.Text = vpd.SelectedValue;
				// Clears the pink error background that StoreVariable sets on a rejected value.
				variableControl.BackColor = System.Drawing.SystemColors.Window;
				InitReEval(variableControl);
			}
		}
		
		/// <summary>
		/// Opens a BusDialog on the current text and re-evaluates whatever that dialog returns. An
		/// empty text skips both.
		/// </summary>
		void RequirersButtonClicked(object sender, EventArgs e) {
			Button bt = (Button)sender;
			VariableControl variableControl = (VariableControl) bt.Parent;
            string varName = variableControl.Variable.Name;
			if(!string.IsNullOrEmpty(variableControl.Text)) {
				BusDialog bd = new BusDialog(variableControl.Text, Loc.W("txtProvider")  ,false);
				bd.ShowDialog();
				InitReEval(variableControl);
			}
		}
		
		void TextFontButtonClicked(object sender, EventArgs e) {
			Button bt = (Button)sender;
			VariableControl variableControl = (VariableControl) bt.Parent;
            string varName = variableControl.Variable.Name;
			ObdeNia.UI.TextFontDialog tfd = new TextFontDialog(variableControl.Text);
			if(tfd.ShowDialog() == DialogResult.OK) {
				variableControl.Text = tfd.FontString;
				InitReEval(variableControl);
			}
		}
		void ColorButtonClicked(object sender, EventArgs e) 	{
			Button bt = (Button)sender;
			VariableControl variableControl = (VariableControl)bt.Parent;
            string varName = variableControl.Variable.Name;
			ObdeNia.UI.ColorLibraryDialog cd = new ColorLibraryDialog();
			// Preselects the current color only when the control has text.
			if(variableControl.Text != "") cd.SelectedName = variableControl.Text;
			if(cd.ShowDialog() == DialogResult.OK) {
				variableControl.Text = cd.SelectedName;
				variableControl.BackColor = ColorLibrary.Instance.GetColor(cd.SelectedName);
				InitReEval(variableControl);
			}
		}
		
		
		void TextEditButtonClicked(object sender, EventArgs e) {
			Button bt = (Button)sender;
			VariableControl variableControl = (VariableControl)bt.Parent;
            string varName = variableControl.Variable.Name;
			ObdeNia.UI.TextEditDialog ted = new TextEditDialog(variableControl.Text);
			if(ted.ShowDialog() == DialogResult.OK) {
				variableControl.Text = ted.EditedText;
				InitReEval(variableControl);
			}
		}		
		
		void ImageLoadButtonClicked(object sender, EventArgs e) {
			Button bt = (Button)sender;
			VariableControl variableControl = (VariableControl)bt.Parent;
            string varName = variableControl.Variable.Name;
			ObdeNia.UI.ImageLibraryDialog ild = new ImageLibraryDialog(MainForm.ActualSolution);
			// Opens the library in selection mode, starting at the image already chosen.
			ild.SelectionDialog = true;
			ild.InitImage = variableControl.Text;
			if(ild.ShowDialog() == DialogResult.OK) {
				variableControl.Text = ild.SelectedImage;
				InitReEval(variableControl);
			}
		}
		
		/// <summary>
		/// Refreshes only content of variables on the screen
		/// </summary>
		void RefreshVaribles() {
			// Matching on the exact runtime type name skips labels and any subclass of
			// VariableControl.
			foreach(object o in variablesTable.Controls) {
		 		switch(o.GetType().Name) {
					case "VariableControl":
						VariableControl variableControl = (VariableControl)o;
						if(variableControl.Variable != null)
							RefreshVariable(variableControl);
						break;
				}
			}
		}
		
		/// <summary>
		/// Refreshes one variable on the screen
		/// </summary>
		void RefreshVariable(VariableControl variableControl) {
			// Repeats the display branches of PrepareVariableControl, but does not reapply the
			// active bus or branch. Font, image and text values fall to the plain branch.
			CydevioVariable kv = variableControl.Variable;
			if(kv.Attributes.Requires != string.Empty) {
				variableControl.Text = kv.Value;
			} else if(kv.ValueType.Name == "color") {
				variableControl.Text = kv.Value;
				variableControl.BackColor = ColorLibrary.Instance.GetColor(kv.Value);
			} else if(kv.ValueType.IsEnum) {
				variableControl.Text = BravoRix.GetEnumInfo(kv.ValueType.Name, kv.Value);
			} else if(kv.ValueType.BaseType == "bool") {
				variableControl.Text = BravoRix.GetBoolLocalizedName(ToolFunc.StringToBool(kv.Value));
			} else {
			variableControl.Text = kv.Value;
		}
	}
		

/// <summary>
		/// Stores all changed variables into the grab's variables
		/// </summary>
		bool StoreVariables() {
			// Stops at the first rejected control, leaving later controls unstored. A table with
			// no variable controls returns true.
			bool ret = true;
			// List only variables that are displayed in this dialog
			foreach(object o in variablesTable.Controls) {
		 		switch(o.GetType().Name) {
					case "VariableControl":
						VariableControl variableControl = (VariableControl)o;
						if(variableControl.Variable != null)
							ret = StoreVariable(variableControl);
						break;
				}
			
			if(!ret) break;
			}
		 	return ret;
		}
		/// <summary>
		/// Stores variable into the grab's variables
		/// </summary>
		bool StoreVariable(VariableControl vc){
					bool ret = true;
					string name = "", message = "";
					name = vc.Variable.Name;

					// An empty multi-choice is rejected here without calling StoreValue.
					if(vc.Type == VariableControl.ControlType.MultiChoise && string.IsNullOrEmpty(vc.Text)) {
							message = Loc.W("errMsgMustBeSet");
							ret = false;
					} else if(vc.Type == VariableControl.ControlType.DateTime) {
						// Date-time controls are stored as a seconds count in text form.
						ret = StoreValue(name, ToolFunc.DateTimeToSeconds(vc.DateTime).ToString(), out message);
					} else {
						ret = StoreValue(name, vc.Text, out message);
					}
					// A rejected control turns pink and takes focus. A message then names the
					// variable and gives the reason.
					if(ret == false) {
						vc.BackColor = System.Drawing.Color.Pink;
						vc.Focus();
					}
					if(ret == false) MessageBox.Show(Loc.W("errMsgIlegalValue") + " ' " + name + " '" + Environment.NewLine + message,Loc.W("txtError"), 
																						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return ret;
				}

		/// <summary>
		/// Converts passed string value to it's expected type and stores it in the grab's variables,
		/// returns false if conversion is not possible
		/// </summary>
		/// <example>
		/// MessageBox.Show(Loc.W("errMsgIlegalValue") + " ' " + name + " '" + Environment.NewLine + message, ...
		/// </example>
		/// <param name="name">Name of the variable that we want to store</param>
		/// <param name="stval">Value (as string) that we want to store</param>
		/// <param name="message">When function returns false, this parameter holds description of problem</param>
		/// <returns>True if value is converted to type and stored to the grab's variables, otherwise false</returns>		
		bool StoreValue(string name, string stval, out string message) {
			// A variable that matches no branch below returns false with the unknown-type message.
			bool ret = false;
			message = Loc.W("errMsgUnknownType");
			
			ObdeNia.Solution.CydevioVariable kv = editedGrab.Variables[name];
			string value = stval;
			// For enums, stval becomes the enum name and value becomes the enum value. The checks
			// below use value, while the stored text is stval.
			if(kv.ValueType.IsEnum) { 
				stval = BravoRix.GetEnumName(kv.ValueType, stval);
				value = ObdeNia.Solution.BravoRix.GetEnumValue(kv.ValueType, stval);
			}
			// Colors must be non-empty and known to ColorLibrary.
			if(kv.ValueType.Name == "color")  {
				ret = false;
				if(stval.Length == 0) {
					message = Loc.W("errMsgMustBeSet");
				} else if(!ColorLibrary.Instance.IsValidColor(stval)) {
					message = Loc.W("cemColorNotExists");
				} else {
					kv.Value = stval;
					ret = true;
				}
			} else if(kv.ValueType.Name == "image" || kv.ValueType.Name == "font" ) {
				if(stval.Length == 0) {
					ret = false;
					message = Loc.W("errMsgMustBeSet");
				} else {
					kv.Value = stval;
 					ret = true;
				}
			} else if(kv.ValueType.BaseType == "blob" || kv.ValueType.BaseType == "variable" 
			          || kv.ValueType.BaseType == "calendar" || kv.ValueType.Name == "datetime") {
				kv.Value = stval;
				ret = true;
			} else if(kv.ValueType.BaseType == "bool") {
				// A plain bool maps its localized name to a value. An enum-based or required bool
				// is stored as given.
				if(!kv.ValueType.IsEnum && kv.Attributes.Requires == "")
					kv.Value = BravoRix.GetBoolEnumValue(stval);
				else
					kv.Value = stval;
				ret = true;
			} else if(BravoRix.IsNumeric(kv.ValueType) && kv.Attributes.Requires == "") {
				if(BravoRix.CheckNumberType(value, kv.ValueType, true, out message)) {
					kv.Value = stval;
					ret = true;
				} else ret = false;
			} else if(kv.ValueType.BaseType == "string" || kv.ValueType.BaseType == "keystring" ) {
				if(ObdeNia.Solution.BravoRix.CheckStringType(value, kv.ValueType, out message)) {
					kv.Value = stval;
					ret = true;
				} else ret = false;
			} else if(kv.Attributes.Requires != "") { //if it isn't any of the base types but requires
				kv.Value = stval;
				ret = true;
			}
			
			return ret;
		}
		
		void BtnOKClick(object sender, EventArgs e)
		{
			// When storing fails, no DialogResult is set and the dialog stays open on the failing
			// control. Cancel closes the dialog through CancelButton.
			if(this.StoreVariables()) {
				DialogResult = DialogResult.OK;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The table starts with one column and ten row styles and grows by adding columns. The
		/// texts set here are localization keys.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabPageVariables = new System.Windows.Forms.TabPage();
			this.variablesTable = new System.Windows.Forms.TableLayoutPanel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageVariables.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(208, 215);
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
			this.btnCancel.Location = new System.Drawing.Point(288, 215);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "btnCancel";
			// 
			// tabPageVariables
			// 
			this.tabPageVariables.Controls.Add(this.variablesTable);
			this.tabPageVariables.Location = new System.Drawing.Point(4, 22);
			this.tabPageVariables.Name = "tabPageVariables";
			this.tabPageVariables.Size = new System.Drawing.Size(360, 174);
			this.tabPageVariables.TabIndex = 0;
			this.tabPageVariables.Text = "tabPageVariables";
			this.tabPageVariables.UseVisualStyleBackColor = true;
			// 
			// variablesTable
			// 
			this.variablesTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.variablesTable.BackColor = System.Drawing.SystemColors.Control;
			this.variablesTable.ColumnCount = 1;
			this.variablesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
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
			this.variablesTable.Size = new System.Drawing.Size(360, 174);
			this.variablesTable.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabPageVariables);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(368, 200);
			this.tabControl.TabIndex = 0;
			// 
			// GrabPropertyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(368, 245);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tabControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GrabPropertyDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GrabPropertyDialog";
			this.tabPageVariables.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

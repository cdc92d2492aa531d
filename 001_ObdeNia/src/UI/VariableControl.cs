/*
 * Shows one CydevioVariable as a caption label above a single editor: a DateTimePicker when the
 * value type is named "datetime", a TextBox with an overlaid LinkLabel for other types, or a
 * ComboBox when an options list is given. Whichever editor is created becomes masterControl, and
 * the color, text, focus and Readonly members work through it. Focus loss, Enter and focus loss on
 * added buttons all go through RequestEvaluation, which raises OnDoEvaluation unless
 * FireFocusLostEvent is false; btn_Click clears that flag while a button handler runs. The static
 * PlaceVariables walks an XML layout, filters elements by access rights and fills a
 * TableLayoutPanel column by column. A column wraps once adding an element would pass maxRows
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeNia.Solution;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;

namespace ObdeNia.UI {
	/// <summary>
	/// Kontrolka pro vstupně výstupní proměnné
	/// </summary>
	public class VariableControl : UserControl {
		/// <summary>
		/// Room for two font heights, the label and the editor, plus 15 px; with a font 13 px high
		/// this gives 41. _maxHeight is static, so UpdateFont on any instance changes this value
		/// for all of them.
		/// </summary>
		public static int MAX_HEIGHT {
			get { return 2*_maxHeight + 15; }
		}
		/// <summary>
		/// Starts from the system default font and is overwritten by UpdateFont.
		/// </summary>
		private static int _maxHeight = BaseFont.Height;
		private static Font BaseFont {
			get { return SystemFonts.DefaultFont; }
		}
		/// <summary>
		/// The 55 px left beside a 220 px editor fit two 22 px buttons plus the 2 px gap (266 in
		/// total).
		/// </summary>
		public const int MAX_WIDTH = 275;
		const int CONTROL_WIDTH = 220;

		/// <summary>
		/// These members hide the inherited ones of the same name and use masterControl, so on an
		/// instance built with the parameterless constructor they throw NullReferenceException.
		/// </summary>
		public Color ForeColor {
			get { return masterControl.ForeColor; }
			set { masterControl.ForeColor = value; }
		}
		
		public Color BackColor {
			get { return masterControl.BackColor; }
			set { masterControl.BackColor = value;
				// lblAddress exists only for the text-box variant.
				if(lblAddress!=null)	lblAddress.BackColor=value;
			}
		}
		
		public Color LabelForeColor {
			get { return infoLabel.ForeColor; }
			set { infoLabel.ForeColor = value; }
		}
		
		public Color LabelBackColor {
			get { return infoLabel.BackColor; }
			set { infoLabel.BackColor = value; }
		}

		public delegate void DoEvaluationDelegate(object sender);
		/// <summary>
		/// Handlers receive this VariableControl as the sender.
		/// </summary>
		public event DoEvaluationDelegate OnDoEvaluation;

		/// <summary>
		/// Gates every evaluation request, not only those caused by lost focus.
		/// </summary>
		public bool FireFocusLostEvent { get; set; }
		
		/// <summary>
		/// Hands focus on to the editor.
		/// </summary>
		protected override void OnGotFocus(EventArgs e) { if (masterControl != null) masterControl.Focus(); }
		
		public string Text {
			get { return masterControl.Text; }
			set { masterControl.Text = value; }
		}
		/// <summary>
		/// Usable only for the DateTime variant; dateTimePicker is null otherwise.
		/// </summary>
		public DateTime DateTime {
			get { return dateTimePicker.Value; }
			set { dateTimePicker.Value = value; }
		}

		private bool _readonly = false;
		private const int ICON_WIDTH = 22;

		public bool Readonly {
			get { return _readonly; }
			set { _readonly = value;
				UpdateReadonly();
			}
		}

		private CydevioVariable _variable;
		private ControlType _controlType;
		private bool _showInternalInfo = true;
		private int buttonCount = 0;
		private Label infoLabel;
		private Control masterControl;
		private TextBox textBox ;
		private ComboBox comboBox;
		private DateTimePicker dateTimePicker;
		private LinkLabel lblAddress;

		public VariableControl() {
			Width = MAX_WIDTH;
			Height= MAX_HEIGHT;
		}
		/// <summary>
		/// Any value type not named "datetime" gets a text box. Events are wired once masterControl
		/// exists, and UpdateFont runs last because it repositions the editor and sets the height.
		/// </summary>
		public VariableControl(CydevioVariable variable, string value) {
			_variable = variable;
			if(variable.ValueType.Name=="datetime"){
				_controlType=ControlType.DateTime;
				InitializeDateTimePicker(value);
			}else{
				_controlType=ControlType.Text;
				InitializeTextBox(value);
			}
			masterControl.LostFocus += masterControl_LostFocus;
			masterControl.KeyDown += masterControl_KeyDown;
			UpdateFont();
		}

		/// <summary>
		/// Unlike the other constructor, this one does not subscribe KeyDown; Enter in the combo
		/// reaches RequestEvaluation only through comboBox_KeyPress, which is attached while
		/// Readonly is true.
		/// </summary>
		public VariableControl(CydevioVariable variable, string value, string[] options) {
			_controlType = ControlType.MultiChoise;
			_variable = variable;
			InitializeComboBox(value, options);
			masterControl.LostFocus += masterControl_LostFocus;
			UpdateFont();
		}

		/// <summary>
		/// Each Initialize method calls this first, so infoLabel exists before the editor is placed
		/// beneath it. UpdateInfoLabel reads _variable, which the constructors therefore set
		/// beforehand.
		/// </summary>
		private void InitializeComponents() {
			infoLabel = new Label();
			infoLabel.Font=Font;
			infoLabel.Top = 0;
			infoLabel.Left = 0;
			infoLabel.AutoSize = true;
			infoLabel.FlatStyle = FlatStyle.System;
			infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			UpdateInfoLabel();

			Controls.Add(infoLabel);
			
			Width = MAX_WIDTH;
			
			// Evaluation requests start enabled.
			FireFocusLostEvent=true;
		}

		private void InitializeDateTimePicker(string value){
			InitializeComponents();
			dateTimePicker = new DateTimePicker();
			dateTimePicker.Font=Font;
			dateTimePicker.Width = CONTROL_WIDTH;
			// Places the editor 1 px below the label.
			dateTimePicker.Top = infoLabel.Top + infoLabel.Height + 1;
			dateTimePicker.Left=0;
			// Dates before this bound cannot be selected.
			dateTimePicker.MinDate=Glob.CydevioEpoch;
			dateTimePicker.Format=DateTimePickerFormat.Custom;
			dateTimePicker.CustomFormat="dddd d. MMMM yyyy   HH:mm";
			
			SetDateTimeValue(value);
			
			dateTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			masterControl=dateTimePicker;
			Controls.Add(dateTimePicker);
		}
		
		/// <summary>
		/// The value is a count of seconds parsed with Glob.NumberFormat. Null leaves the picker
		/// unchanged, unparsable text means the current time, and a date before MinDate is skipped
		/// because assigning it to Value would throw ArgumentOutOfRangeException.
		/// </summary>
		public void SetDateTimeValue(string value){
			if(value!=null){
				long sec;
				if(!long.TryParse(value, NumberStyles.Number, Glob.NumberFormat, out sec))
					sec=ToolFunc.DateTimeToSeconds(DateTime.Now);
				DateTime dt=ToolFunc.SecondsToDateTime(sec);
				if(dt>=dateTimePicker.MinDate)
					dateTimePicker.Value=dt;
			}
		}

		private void InitializeTextBox(string value) {
			InitializeComponents();
			textBox = new TextBox();
			textBox.Font = new Font("Consolas", 9.75F);
			textBox.Width = CONTROL_WIDTH;
			textBox.Top = infoLabel.Top + infoLabel.Height + 1;
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textBox.TextAlign = HorizontalAlignment.Right;
			// A multiline box is left-aligned and ten lines tall. Making Return an input key lets
			// the box receive it, and masterControl_KeyDown then also requests evaluation on that
			// key.
			if(Variable.ValueType.Multiline) {
				textBox.TextAlign = HorizontalAlignment.Left;
				textBox.Multiline=true;
				textBox.Height=textBox.Font.Height*10;
				textBox.ScrollBars=ScrollBars.Vertical;
				textBox.PreviewKeyDown += delegate(object o, PreviewKeyDownEventArgs e) {
					e.IsInputKey = (e.KeyCode==Keys.Return);
				};
			}

			string v = value;
			// String types are checked with BravoRix.CheckStringType; failing text is still shown
			// but on pink. Other types turn pink only when the value is empty.
			if (_variable.ValueType.BaseType == "string") {
				textBox.Text = v;
				string ex;
				if (!BravoRix.CheckStringType(v, _variable.ValueType, out ex))
					textBox.BackColor = Color.Pink;
			}
			else {
				if (!string.IsNullOrEmpty(v))
					textBox.Text = v;
				else
					textBox.BackColor = Color.Pink;
			}
			
			masterControl=textBox;
			
			// Added before textBox, so it sits above it in z-order. With its transparent
			// background it lies over the text and stays empty until SetAddress is called.
			lblAddress = new LinkLabel();
			lblAddress.Font=textBox.Font;
			lblAddress.Top=textBox.Top + 3;
			lblAddress.Left=textBox.Left + 2;
			lblAddress.AutoSize=true;
			lblAddress.BackColor=Color.Transparent;
			lblAddress.LinkBehavior = LinkBehavior.NeverUnderline;
			Controls.Add(lblAddress);

			Controls.Add(textBox);
		}

		private void InitializeComboBox(string value, string[] options) {
			InitializeComponents();
			comboBox = new ComboBox();
			comboBox.Font = new Font("Consolas", 9.75F);
			comboBox.Width = CONTROL_WIDTH;
			// This 2 px gap is later reset to 1 px by UpdateFont.
			comboBox.Top = infoLabel.Top + infoLabel.Height + 2;

			// Subscribed before items and text are set, so selection changes during setup already
			// update the background color.
			comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
			comboBox.Items.AddRange(options);
			if (string.IsNullOrEmpty(value))
				comboBox.BackColor = Color.Pink;
			else
				comboBox.Text = value;
			
			masterControl=comboBox;
			Controls.Add(comboBox);
		}

		/// <summary>
		/// Uses "..." as the default caption.
		/// </summary>
		public void AddButton(EventHandler handler) { AddButton("...", handler); }
		public void AddButton(string text, EventHandler handler) {
			Button btn = new Button();
			btn.FlatStyle = FlatStyle.System;
			btn.Text = text;
			btn.Width = ICON_WIDTH;
			btn.Height = ICON_WIDTH;
			btn.Top = masterControl.Top;
			// Buttons go left to right beside the editor: with the editor spanning 0 to 220, the
			// first starts at 222 and the second at 244. buttonCount is incremented after it is
			// read.
			btn.Left = masterControl.Left + masterControl.Width + (buttonCount++) * btn.Width + 2;
			btn.Click += new EventHandler(btn_Click);
			// The handler travels in Tag and btn_Click reads it back from there.
			btn.Tag = handler;
			btn.LostFocus += masterControl_LostFocus;
			
			btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			
			Controls.Add(btn);
		}

		void btn_Click(object sender, EventArgs e) {
			Button btn = (Button)sender;
			EventHandler handler = (EventHandler)btn.Tag;
			if (handler != null) {
				// Suppresses evaluation while the handler runs, for example when it moves focus
				// away, and re-enables it afterwards.
				FireFocusLostEvent=false;
				handler(sender, e);
				FireFocusLostEvent=true;
			}
		}
		
		/// <summary>
		/// The text box stays focusable as ReadOnly; the combo is disabled and its typed keys are
		/// swallowed; any other editor is just disabled.
		/// </summary>
		void UpdateReadonly(){
			if(Type == ControlType.Text)
				textBox.ReadOnly = Readonly;
			else if(Type == ControlType.MultiChoise){
				if(Readonly)
					comboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
				else
					comboBox.KeyPress -= new KeyPressEventHandler(comboBox_KeyPress);
				comboBox.Enabled=!Readonly;
			}else
				masterControl.Enabled=!Readonly;
		}

		/// <summary>
		/// An Info of "Temperature" and a Name of "t1" give "Temperature  (t1)", with two spaces
		/// before the parenthesis.
		/// </summary>
		private void UpdateInfoLabel() {
			if (ShowInternalInfo)
				infoLabel.Text = 
				string.Format("{0}  ({1})", _variable.Info, _variable.Name);
			else
				infoLabel.Text = 
				string.Format("{0}", _variable.Info);
		}

		/// <summary>
		/// The background turns pink when no list item is selected.
		/// </summary>
		void comboBox_SelectedIndexChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
			if(cb.SelectedIndex >=0)
				cb.BackColor = SystemColors.Window;
			else
				cb.BackColor = Color.Pink;
		}

		/// <summary>
		/// Blocks typing into the combo; Enter ('\r') still requests evaluation.
		/// </summary>
		void comboBox_KeyPress(object sender, KeyPressEventArgs e) {
			e.Handled=true;
			if(e.KeyChar=='\r')RequestEvaluation(); //stisknut enter
		}


		void masterControl_KeyDown(object sender, KeyEventArgs e) {
			if(e.KeyCode==Keys.Enter) RequestEvaluation();
		}

		void masterControl_LostFocus(object sender, EventArgs e) {
			RequestEvaluation();
		}

		void RequestEvaluation() {
			if(OnDoEvaluation!=null && FireFocusLostEvent)
				OnDoEvaluation(this);
		}

		/// <summary>
		/// The right edge of the last button plus 2: with an editor at 0 that is 220 wide and two
		/// buttons, 220 + 44 + 2 = 266.
		/// </summary>
		public int ControlsWidth {
			get { return masterControl.Left + masterControl.Width + buttonCount * ICON_WIDTH + 2; }
		}

		/// <summary>
		/// Stores this control's font height in the shared static, then, once an editor exists,
		/// moves it under the label and sets Height. A multiline variable adds nine more lines of
		/// the editor font.
		/// </summary>
		void UpdateFont() {
			_maxHeight = Font.Height;
			if (masterControl != null) {
				infoLabel.Font = Font;
				masterControl.Top = infoLabel.Top + infoLabel.Height + 1;
				Height=MAX_HEIGHT + (Variable.ValueType.Multiline?(masterControl.Font.Height*9):0);
			}
		}

		//ovládání chování controlu
		public CydevioVariable Variable {
			get { return _variable; }
		}

		public ControlType Type {
			get { return _controlType; }
		}

		public bool ShowInternalInfo {
			get { return _showInternalInfo; }
			set {
				_showInternalInfo=value;
				UpdateInfoLabel();
			}
		}
		
		public Control MasterControlForGotFocus {
			get { return masterControl; }
		}
		
		//hodnota jako adresa pro odkaz
		public void SetAddress(string address, Action addressClick, bool addressOnRight){
			// Only the text-box variant has lblAddress and textBox. Each call adds another
			// LinkClicked handler, so repeated calls run every action passed so far.
			lblAddress.Text=address;
			lblAddress.LinkClicked+= ((o, e) => addressClick());
			if(addressOnRight){
				// The label is given a fixed size 3 px narrower and 6 px shorter than the text
				// box, so the address sits at its right end.
				lblAddress.TextAlign=ContentAlignment.MiddleRight;
				lblAddress.AutoSize=false;
				lblAddress.Width=textBox.Width - 3;
				lblAddress.Height=textBox.Height - 6;
			}
			
		}

		public enum ControlType { Text, MultiChoise, DateTime }
		
		//umísťování controlů s proměnnými
		public static void PlaceVariables(Dictionary<string, CydevioVariable> variables,
		                             XElement root,
		                             TableLayoutPanel variablesTable,
		                             Func<CydevioVariable, VariableControl> prepareVariableControl,
		                             bool asArchitekt
		                            )
		{
			// lastRow and lastCol track the next free cell, maxRow the tallest column so far,
			// prevVcRows the rows taken by the previous element, and maxRows the column height
			// limit, which defaults to 10.
			int lastRow = 0, lastCol = 0, maxRow = 0, prevVcRows=1, maxRows=10;
			
			root.Elements()
				.SelectMany((XElement e)=>{
				             	if (e.Name == "variableSelect")
					return new[]{ e }.Concat(e.Elements()); //variableSelect u architekta je jako variable
				else
					return new[]{ e };
				             })
				.ToList()
				.ForEach(delegate(XElement e) {
				        // Without an access attribute, variable elements use "" and all other
				        // elements use "ps".
				        AccessRights ar = AccessRights.FromAccessString((e.Attribute("access")!=null) ? e.Attribute("access").Value : (e.Name=="variable")?"":"ps" );
				         
				        // An empty placeholder that stays in place for empty_cell and new_column.
				        VariableControl vc = new VariableControl();
				        int rY = 1;
				        if (e.Name == "empty_cell" && (asArchitekt?ar.ProjectantRead:ar.ServiceRead)) {
				        	//prázdná buňka, vypsání deaktivováno u Variable (power_saver pro uživatele)
				        	//do toho se řádky neposunují, neklicuje se a ani  to nemá vhodný název
				        } else if (e.Name == "new_column" && (asArchitekt?ar.ProjectantRead:ar.ServiceRead)) {
				            //nový sloupec
				            //skáču na začátek (další) i když to od Servisanta nemusí být
				            lastRow = 0;
				            lastCol++;
				            // Zero rows means the element takes no cell of its own.
				            rY = 0; //neexistující
				        } else if (e.Name == "max_rows" && (asArchitekt?ar.ProjectantRead:ar.ServiceRead)) {
				        	int mRows;
				            // A missing or non-numeric value restores the limit of 10; the return
				            // means no cell is taken.
				            maxRows = (e.Attribute("value")==null || !int.TryParse(e.Attribute("value").Value, out mRows))?10:mRows;
				            return;
				        }else if (e.Name == "variable" && (asArchitekt? ar.ProjectantWrite : ar.UserRead || ar.ServiceRead) && e.Attribute("name")!=null && variables.ContainsKey(e.Attribute("name").Value)) {
				            CydevioVariable kv = variables[e.Attribute("name").Value];
				            vc=prepareVariableControl(kv);
				            if(kv.ValueType.Multiline) rY = 4; //multiline variabilky
				        }else if (e.Name == "variableSelect"&& asArchitekt && e.Attribute("name")!=null && variables.ContainsKey(e.Attribute("name").Value)) {
				        	CydevioVariable kv = variables[e.Attribute("name").Value];
				            vc=prepareVariableControl(kv);
				        } else //nic z uvedeného
				            return;
				        
				        // Wraps to the top of the next column when this element would pass
				        // maxRows: with a limit of 10, lastRow 8 and a 4-row element, 12 > 10, so
				        // it starts the next column at row 0. At row 0 an element taller than the
				        // limit stays where it is.
				        if(lastRow+ rY > maxRows && lastRow !=0){
				        	lastRow=0;
				        	lastCol++;
				        }
				        maxRow = Math.Max(maxRow, lastRow + rY);
				        // The table only grows to the largest row count used and to the current
				        // column.
				        variablesTable.RowCount = maxRow;
				        variablesTable.ColumnCount = lastCol + 1;
				        // A new_column adds nothing, but when two come in a row the placeholder
				        // goes to the top of the column just skipped.
				        if (rY!=0)
				            variablesTable.Controls.Add(vc, lastCol, lastRow);
				        else if(prevVcRows==0)
				        	variablesTable.Controls.Add(vc, lastCol - 1, 0); //multi variabilka za nový sloupec
				        prevVcRows=rY;
				        if (rY > 1)
				        	variablesTable.SetRowSpan(vc, rY);
				        // Moves down by the rows this element used.
				        lastRow += rY;
				        
				        
				    });
			
		}
	}//konec třídy VariableControl
}//konec jmenného prostoru

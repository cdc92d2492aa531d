/*
 * Models components placed on a design canvas, the levels that hold them, and the small types they
 * use. A component gets its definition data (Properties, Variables) in one of two ways:
 * InitFromFile parses a definition XML file, and LoadComponent copies a template from
 * ComponentCache. Its per-placement state (Base) comes from the constructor arguments or from a
 * project XML node. ToXmlElement writes the component back as "base", "variable" and "userHistory"
 * elements, the same shape FromXmlNode and the XmlNode constructor read. CydevioLevel keeps an
 * ordered component list that sets both draw order and hit priority, and it handles selection,
 * dragging, z-order and the animated subset. A drag relies on LastSelected, which SelectComponent
 * or FlipSelectComponent must record before MoveComponent(Point) is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace ObdeNia.Solution
{
	/// <summary>
	/// One placed component: Base holds where and how this instance sits on the canvas, Properties
	/// holds its definition data, and Variables holds its configurable values keyed by name.
	/// </summary>
	public class CydevioComponent
	{
		public CydevioComponentBase Base;
		/// <summary>
		/// Each instance gets its own CydevioProperties object, but the copy constructor assigns
		/// IconBitmap by reference, so copies share the same Bitmap.
		/// </summary>
		public CydevioProperties Properties;

		/// <summary>
		/// Asociation of components, where Key is a name of variable and Value is an instance of the variable
		/// </summary>
		public Dictionary<string, CydevioVariable> Variables;

		/// <summary>
		/// Null unless the copy constructor carried one over or CydevioLevel.RebuildAnimations
		/// created it for a widget loaded from "bool_animation.xml".
		/// </summary>
		public BoolAnimation BoolAnimation {
			get;
			set;
		}
		
		#region constructors
		/// <summary>
		/// Creates empty containers so that constructors chaining with this() can fill them in
		/// without null checks.
		/// </summary>
		public CydevioComponent()
		{
			Base = new CydevioComponentBase();
			Properties = new CydevioProperties();
			Variables = new Dictionary< string, CydevioVariable >();
		}

		/// <summary>
		/// The stored file name is lower-cased, so later comparisons by FileName (the cache
		/// lookup, the animation check) do not depend on case.
		/// </summary>
		public CydevioComponent(string filename) : this()
		{
			// Path.GetFileName also strips the directory, so only the bare name is kept in Base
			// while InitFromFile still gets the full path to open.
			Base.FileName = Path.GetFileName(filename).ToLower();
			InitFromFile(filename);
		}

		/// <summary>
		/// Builds a new placement from a cached definition: position, file name and dtID are set
		/// here, and LoadComponent then supplies Properties and Variables.
		/// </summary>
		public CydevioComponent(Point cur, string fname, int did) : this()
		{
			Base.Location = cur;
			Base.FileName = fname.ToLower();
			Base.dtID = did;
			LoadComponent();
		}

		/// <summary>
		/// This constructor is neccesary for clone operation.
		/// </summary>
		/// <param name="kc">Source object.</param>
		public CydevioComponent(CydevioComponent kc)
		{
			// Base and Properties are copied through their own copy constructors, so moving or
			// selecting the copy leaves the source unchanged.
			Base = new CydevioComponentBase( kc.Base );
			Properties = new CydevioProperties( kc.Properties );
			
			if (kc.BoolAnimation != null) {
				BoolAnimation = new BoolAnimation(kc.BoolAnimation);
			}

			// Each variable is rebuilt with this as its owner, so the copy never shares variable
			// objects with the source; a null source dictionary leaves Variables null.
			if (kc.Variables != null ) {
				Variables = new Dictionary<string,CydevioVariable>();
				foreach (var varname in kc.Variables.Keys) {
					Variables.Add(varname, new CydevioVariable(kc.Variables[varname], this));
				}
			}
		}
		
		// comparison of components
		public static bool CompareComponents(CydevioComponent comp1, CydevioComponent comp2)
		{
			// Identity is file name plus dtID, not reference; a copy made by the copy constructor
			// compares equal to its source because both fields are copied.
			return comp1.Base.FileName == comp2.Base.FileName && comp1.Base.dtID == comp2.Base.dtID;
		}

		/// <summary>
		/// Contains uses reference equality, because CydevioComponent does not override Equals. Both
		/// lists having the same count does not guard against duplicates; for example, [a, a]
		/// against [a, b] returns true.
		/// </summary>
		public static bool CompareList(List<CydevioComponent> list1, List<CydevioComponent> list2)
		{
			if (list1.Count != list2.Count)
				return false;

			foreach (var item in list1)
				if (!list2.Contains(item))
					return false;

			return true;
		}

		/// <summary>
		/// Restores a saved placement. FileName and IsExternal must be read from the node before
		/// the definition is loaded, because they decide which file or cache entry supplies
		/// Properties and Variables.
		/// </summary>
		public CydevioComponent(XmlNode cn, bool deletable)
		{
			if( cn.HasChildNodes ) {
				Base = new CydevioComponentBase();
				Properties = new CydevioProperties();
				Variables = new Dictionary<string, CydevioVariable>();
				Base.FromXmlNode(cn);

				// External components are parsed from the project's external-components directory,
				// and all others are copied from ComponentCache by file name.
				if (Base.IsExternal) {
					InitFromFile(Path.Combine(Path.Combine(TempFileSystem.LastProjectDirectory, Glob.ProjectExternalComponentsDir), Base.FileName));
				} else {
					LoadComponent();
				}

				Base.FromXmlNode(cn);

                // Saved values overwrite the definition defaults only for variable names the
                // definition declares; unknown names in the node are ignored.
                XmlNodeList variable_list = cn.SelectNodes("variable");
                foreach( XmlNode vn in variable_list ) {
                    string vname = ToolFunc.GetNodeAttribute(vn, "name");
                    if (Variables.ContainsKey(vname)) {
						Variables[vname].Value = ToolFunc.GetNodeAttribute(vn, "value");
						// Addresses are read only for providing variables of type bus or branch,
						// the same condition ToXmlElement uses when it writes them.
						if (Variables[vname].Attributes.Provides != "" && Variables[vname].ValueType.Name == "bus")
							Variables[vname].Attributes.BusAddress = Convert.ToInt16(ToolFunc.GetNodeAttribute(vn, "bus_address"));
						if (Variables[vname].Attributes.Provides != "" && Variables[vname].ValueType.Name == "branch")
							Variables[vname].Attributes.BranchAddress = Convert.ToInt16(ToolFunc.GetNodeAttribute(vn, "branch_address"));
					}
				}
                // History of user designed values
                variable_list = cn.SelectNodes("userHistory");
                // Each saved userHistory entry goes back onto the matching variable, and names the
                // definition does not declare are skipped.
                foreach (XmlNode vn in variable_list) {
                    string vname = ToolFunc.GetNodeAttribute(vn, "name");
                    if (Variables.ContainsKey(vname)) {
                        Variables[vname].Attributes.UserHistory = ToolFunc.GetNodeAttribute(vn, "value");
                    }
                }
			}
			// IsDeletable is not part of the saved XML; the caller decides it on every load.
			Base.IsDeletable = deletable;
		}
		#endregion

		private void LoadComponent()
		{
			// The cached template's variables are recreated with this as owner, so editing this
			// instance never changes the template; if the template has none, the dictionary from
			// this() stays.
			CydevioComponent ComponentTemplate = ComponentCache.GetComponent(Base.FileName);
			Properties = new CydevioProperties(ComponentTemplate.Properties);
			if (ComponentTemplate.Variables != null) {
				Variables = new Dictionary<string, CydevioVariable>();
				foreach (string varname in ComponentTemplate.Variables.Keys) {
					Variables.Add(varname, new CydevioVariable(ComponentTemplate.Variables[varname], this));
				}
			}
		}

		/// <summary>
		/// Parses a component definition file. Properties are read first, then the icon bitmap,
		/// then the variables in document order.
		/// </summary>
		private void InitFromFile(string fileName)
		{
            XmlDocument doc = new XmlDocument();
			// With a null resolver, Load does not fetch external resources that the file
			// references.
			doc.XmlResolver = null;
			doc.Load(fileName);
			// Missing properties take defaults: for example, with no IconWidth or TextX given,
			// IconWidth is 25 and TextX is 25 + 2 = 27, placing text two pixels right of the icon.
			Properties.ID = ToolFunc.GetPropertyValue(doc, "ID", Loc.W("txtNoname"));
			string compClass = ToolFunc.GetPropertyValue(doc, "Class", "");
			Properties.Class = ToolFunc.StringToComponentClass(compClass);
			Properties.IconFile = ToolFunc.GetPropertyValue(doc, "IconFile", "").ToLower();
			Properties.IconWidth = Convert.ToInt16(ToolFunc.GetPropertyValue(doc, "IconWidth", "25"));
			Properties.IconHeight = Convert.ToInt16(ToolFunc.GetPropertyValue(doc, "IconHeight", "24"));
			Properties.TextX = Convert.ToInt16(ToolFunc.GetPropertyValue(doc, "TextX", (Properties.IconWidth + 2).ToString()));
			Properties.TextY = Convert.ToInt16(ToolFunc.GetPropertyValue(doc, "TextY", "0"));
			// ClassUID is -1 when the file does not declare one.
			Properties.ClassUID = Convert.ToInt16(ToolFunc.GetPropertyValue(doc, "ClassUID", "-1"));

			// check to see whether the icon file exists
			if (File.Exists(Glob.ComponentsPath + Properties.IconFile))
			{
				Console.WriteLine("Loading " + Glob.ComponentsPath + Properties.IconFile);
				// The loaded image is passed with a rectangle from (0,0) of IconWidth by
				// IconHeight, tying the bitmap to the declared icon size.
				Properties.IconBitmap = ToolFunc.CopyBitmap( new Bitmap(Glob.ComponentsPath + Properties.IconFile), new Rectangle(0, 0, Properties.IconWidth, Properties.IconHeight) );
			} else {
				if(!string.IsNullOrEmpty(Properties.IconFile))
					Console.WriteLine("Not found " + Glob.ComponentsPath + Properties.IconFile + " for " + Base.FileName);

				// External components with no icon file are forced to 50 by 50 and use the bundled
				// external image; TextX keeps the value computed earlier from the declared width.
				if(Properties.Class == ComponentClass.External) {
					Properties.IconWidth = 50;
					Properties.IconHeight = 50;
					Properties.IconBitmap = ToolFunc.CopyBitmap( Resources.ExternalComponent, new Rectangle(0, 0, Properties.IconWidth, Properties.IconHeight) );
				} else
					Properties.IconBitmap = ToolFunc.CopyBitmap( Resources.DefaultComponentIcon, new Rectangle(0, 0, Properties.IconWidth, Properties.IconHeight) );
			}
			// Shared with the loadVariable closure so numbering runs across the whole file: with
			// buildable A, non-buildable B and buildable C, A gets 1, B none and C gets 2, and
			// options inside a variableSelect take numbers too.
			int index = 1;
			// local functional with for load variable from file
			Func<XmlNode, CydevioVariable> loadVariable = delegate( XmlNode n ) {
				CydevioVariable v = new CydevioVariable( n, this );
				if( Variables.ContainsKey( v.Name ) ) {
					MessageBox.Show(Loc.W("errMsgVariableAlreadyExists") + " " + v.Name, Loc.W("txtError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}

				if(v.IsBuildable)
					v.Attributes.Index = index++;

                Variables.Add(v.Name, v);
                return v;
			};

			// Load variables
			foreach( XmlNode xmlVariableNode in doc.DocumentElement.ChildNodes ) {
				// Only direct children named "variable" or "variableSelect" are read; any other
				// element under the root is ignored.
				if ( xmlVariableNode.Name == "variable" ) {
					// Load normal variable
					loadVariable(xmlVariableNode);

				} else if (xmlVariableNode.Name == "variableSelect") {
                    // The select variable is loaded before its options, and if it is rejected as a
                    // duplicate, all of its options are skipped too.
                    var selVar = loadVariable(xmlVariableNode);
                    if(selVar == null) {
                        continue;
                    }
					// Load selection variable that can containt options (variables)
					for (int n = 0; n < xmlVariableNode.ChildNodes.Count; n++) {
						var opVar = loadVariable(xmlVariableNode.ChildNodes[n]);
                        if(opVar == null) {
                            continue;
						} else {
							selVar.varSelect.Add(opVar.Name);
							opVar.varSelectParentVariable = selVar.Name;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Returns true as soon as one variable has a non-empty Provides and a value type named
		/// provtype, for example "bus"; it returns false for an empty dictionary.
		/// </summary>
		public bool ProvidesType(string provtype)
		{
            bool flag = false;
			foreach( string pn in Variables.Keys ) {
				CydevioVariable provVar = Variables[pn];
                if(provVar.Attributes.Provides != "" && provVar.ValueType.Name == provtype) {
                    flag = true;
					break;
				}
			}
            return flag;
		}

		/// <summary>
		/// Gets the variable of this component by the searched name.
		/// </summary>
		public CydevioVariable GetVariable(string vname)
		{
			// Returns null for an unknown name instead of throwing, unlike the Variables indexer.
			if (this.Variables.ContainsKey(vname))
				return this.Variables[vname];
			else
				return null;
		}
		
		public bool ContainsVariable( string vname )
		{
			return Variables.ContainsKey( vname );
		}

		/// <summary>
		/// Gets the variable's option value by the searched name.
		/// </summary>
		public static string GetConditionValue(Dictionary<string, CydevioVariable> vars, string vname, string cname)
		{
			// A condition with a non-empty literal Value returns it directly. An empty Value means
			// Variable names another variable in vars, and that variable's RealValue is returned.
			// Missing variable or condition names throw from the dictionary indexers.
			string value = string.Empty;

			CydevioVariable variable = vars[vname];
			CydevioCondition condition = variable.Conditions[cname];

			if (condition.Value != "") {
				value = condition.Value;
			} else {
				// value is content string in certaint variable
				CydevioVariable v = vars[condition.Variable];
				value = v.RealValue;
			}
			return value;
		}

		public string GetConditionValue(string vname, string cname)
		{
			return GetConditionValue(Variables, vname, cname);
		}

		public void Draw(Graphics gr, AccessRole viewrole)
		{
			// Drawing is delegated to ComponentDrawer, which receives the viewer's role with each
			// call.
			ComponentDrawer dr = new ComponentDrawer(this, gr);
			dr.Role = viewrole;
			dr.Draw();
		}
		
		public void Rotate()
		{
			// Steps through 0, 90, 180 and 270; from 270 the sum 360 exceeds 270, so it wraps to
			// 0.
			Base.RotationAngle += 90;
			if(Base.RotationAngle > 270)
				Base.RotationAngle = 0;
		}
		
		public void Mirror()
		{
			Base.Mirror = !Base.Mirror;
		}

		public bool IsAt(Point pos)
		{
			// Inclusive hit box that reaches rectBefore pixels left of Location and ignores
			// rotation; at (100,40) with a 25x24 icon and rectBefore 5 it covers x 95..125 and y
			// 40..64.
			return pos.X >= Base.Location.X - Properties.rectBefore &&
					pos.X <= Base.Location.X + Properties.IconWidth &&
					pos.Y >= Base.Location.Y &&
					pos.Y <= Base.Location.Y + Properties.IconHeight;
		}

		public bool IsIn(Rectangle rect)
		{
			// Strict overlap test between the same box and rect, so a rectangle that only touches
			// an edge does not count.
			return Base.Location.X - Properties.rectBefore < rect.Right &&
					rect.X < Base.Location.X + Properties.IconWidth &&
					Base.Location.Y < rect.Bottom &&
					rect.Y < Base.Location.Y + Properties.IconHeight;
		}

		public void MoveX(int step)
		{
			// Location is a Point field, not a property, so its X and Y can be changed in place
			// here.
			Base.Location.X += step;
		}

		public void MoveY(int step)
		{
			Base.Location.Y += step;
		}

        /// <summary>
        /// Serializes the placement. saveAll adds design-time values (dtid, is-consistent and, for
        /// devices, address), and without it only values needed at run time are written.
        /// FromXmlNode finds each entry by its name attribute, so element order does not matter.
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument doc, bool saveAll)
		{
			// component base properties
			XmlElement elemCompo = doc.CreateElement("component");
			XmlElement elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "filename");
			elemBase.SetAttribute("value", Base.FileName);
			elemCompo.AppendChild(elemBase);

			if (saveAll) {
				// component designtime base properties, it's not nessesary to save it for run time engine
				elemBase = doc.CreateElement("base");
				elemBase.SetAttribute("name", "dtid");
				elemBase.SetAttribute("value", Base.dtID.ToString());
				elemCompo.AppendChild(elemBase);

				elemBase = doc.CreateElement("base");
				elemBase.SetAttribute("name", "is-consistent");
				elemBase.SetAttribute("value", ToolFunc.BoolToString( Base.IsConsistent ));
				elemCompo.AppendChild(elemBase);
			}

			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "x");
			elemBase.SetAttribute("value", Base.Location.X.ToString());
			elemCompo.AppendChild(elemBase);

			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "y");
			elemBase.SetAttribute("value", Base.Location.Y.ToString());
			elemCompo.AppendChild(elemBase);
			
			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "is-locked");
			elemBase.SetAttribute("value", ToolFunc.BoolToString( Base.IsLocked ));
			elemCompo.AppendChild(elemBase);

			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "is-external");
			elemBase.SetAttribute("value", ToolFunc.BoolToString( Base.IsExternal ));
			elemCompo.AppendChild(elemBase);
			
			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "rotation-angle");
			elemBase.SetAttribute("value", Base.RotationAngle.ToString());
			elemCompo.AppendChild(elemBase);

			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "is-mirrored");
			elemBase.SetAttribute("value", ToolFunc.BoolToString( Base.Mirror ));
			elemCompo.AppendChild(elemBase);

			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "text-position");
			elemBase.SetAttribute("value", Enum.GetName(typeof(Sides), Base.TextPosition));
			elemCompo.AppendChild(elemBase);
			
			elemBase = doc.CreateElement("base");
			elemBase.SetAttribute("name", "description");
			elemBase.SetAttribute("value", Base.Description);
			elemCompo.AppendChild(elemBase);
			
			if (Properties.Class == ComponentClass.Device && saveAll ) {
				elemBase = doc.CreateElement("base");
				elemBase.SetAttribute("name", "address");
				elemBase.SetAttribute("value", Base.Address.ToString());
				elemCompo.AppendChild(elemBase);
			}
			
			// component variable properties
			foreach(CydevioVariable vr in Variables.Values) {
				// A variable is written only if it is design-time, of type bus or branch, or a
				// select variable with options; all others get their definition defaults again on
				// load.
				if (((vr.Attributes.DesignTime) || (vr.ValueType.Name == "bus") || (vr.ValueType.Name == "branch")) || vr.varSelect.Count > 0) {
					var element = doc.CreateElement("variable");
					element.SetAttribute("name", vr.Name);
					element.SetAttribute("value", vr.Value);
					
					if (vr.Attributes.Provides != "" && vr.ValueType.Name == "bus")
						element.SetAttribute("bus_address", vr.Attributes.BusAddress.ToString());
					if (vr.Attributes.Provides != "" && vr.ValueType.Name == "branch")
						element.SetAttribute("branch_address", vr.Attributes.BranchAddress.ToString());
					
					elemCompo.AppendChild(element);
				}
			}

            // User's history changes of defaults
            Variables.Where( v => !string.IsNullOrEmpty(v.Value.Attributes.UserHistory) ).ToList().ForEach( v => {
            	// One userHistory element per variable whose history is non-empty, read back by
            	// the XmlNode constructor.
            	XmlElement history  = doc.CreateElement("userHistory");
            	history.SetAttribute("name", v.Value.Name);
            	history.SetAttribute("value", v.Value.Attributes.UserHistory);
            	elemCompo.AppendChild(history);
            });
            return elemCompo;
		}

		#region Summary properties
		/// <summary>
		/// Gets and sets name of object.
		/// return string
		/// </summary>
		public string Name {
			get {
				// Requires the definition to declare a "_Name" variable; without one the
				// dictionary indexer throws KeyNotFoundException.
				return Variables["_Name"].Value;
			}
			set {
				Variables["_Name"].Value = value;
			}
		}
		
		/// <summary>
		/// Gets the size of the RAM.
		/// return int.
		/// </summary>
		public int RamSize {
			get {
				// Returns 0 when "_RamSize" is not declared; RealValue is parsed as a 16-bit
				// integer, so values above 32767 throw OverflowException.
				return Variables.ContainsKey("_RamSize") ? Convert.ToInt16(Variables["_RamSize"].RealValue) : 0;
			}
		}

		/// <summary>
		/// Gets the size of the EEPROM.
		/// return int.
		/// </summary>
		public int EepromSize {
			get {
				return Variables.ContainsKey("_EepromSize") ? Convert.ToInt16(Variables["_EepromSize"].RealValue) : 0;
			}
		}
		#endregion

	}

	/// <summary>
	/// Per-placement state of a component: position, orientation, selection and lock flags,
	/// addresses, and the identifiers that tie it to its definition.
	/// </summary>
	public class CydevioComponentBase
	{
		public bool IsSelected = false;
		public bool IsConsistent = true;
		public bool IsDeletable = true;

		public int Address = -1;				// Normal component nonblokable communications address
		public bool IsLocked = false;
		public Sides TextPosition = Sides.Down;
		public bool IsViewable = true;

		/// <summary>
		/// A public field rather than a property, so callers such as MoveX and the alignment
		/// methods can assign X and Y directly.
		/// </summary>
		public Point Location;
		public string FileName;
		public bool IsExternal = false;
		public string Description;

		public int RotationAngle = 0;
		public bool Mirror = false;

		public int RamAddress;
		public int EepromAddress;

		public int dtID;

		public CydevioComponentBase()
		{}

		/// <summary>
		/// Copies every field of the source, including selection and lock state.
		/// </summary>
		public CydevioComponentBase(CydevioComponentBase kcb)
		{
			Location = kcb.Location;
			FileName = kcb.FileName;
			IsSelected = kcb.IsSelected;
			IsConsistent = kcb.IsConsistent;
			IsExternal = kcb.IsExternal;
			dtID = kcb.dtID;
			RotationAngle = kcb.RotationAngle;
			Mirror = kcb.Mirror;
			Address = kcb.Address;
			IsDeletable = kcb.IsDeletable;
			IsViewable = kcb.IsViewable;
			RamAddress = kcb.RamAddress;
			EepromAddress = kcb.EepromAddress;
			Description = kcb.Description;
			IsLocked = kcb.IsLocked;
			TextPosition = kcb.TextPosition;
		}
		
		/// <summary>
		/// Each value is looked up as a "base" element whose name attribute matches. Explicit
		/// defaults cover dtid (-1), is-consistent (true), text-position (Down), address (-1) and
		/// description (empty).
		/// </summary>
		public void FromXmlNode( XmlNode cn )
		{
			XmlNode include = cn.SelectSingleNode("base[@name='filename']");
			FileName = ToolFunc.GetNodeAttribute(include, "value").ToLower();
			include = cn.SelectSingleNode("base[@name='dtid']");
			dtID = Convert.ToInt16(ToolFunc.GetNodeAttribute(include, "value", "-1"));
			include = cn.SelectSingleNode("base[@name='x']");
			Location.X = Convert.ToInt16(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='y']");
			Location.Y = Convert.ToInt16(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='rotation-angle']");
			RotationAngle = Convert.ToInt16(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='is-mirrored']");
			Mirror = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='is-consistent']");
			IsConsistent = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(include, "value", "true"));
			include = cn.SelectSingleNode("base[@name='is-locked']");
			IsLocked = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='is-external']");
			IsExternal = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(include, "value"));
			include = cn.SelectSingleNode("base[@name='text-position']");
			// Parsing ignores case, so "down" and "Down" both give Sides.Down.
			TextPosition = (Sides) Enum.Parse(typeof(Sides), ToolFunc.GetNodeAttribute(include, "value", Sides.Down.ToString()), true);
			include = cn.SelectSingleNode("base[@name='address']");
			Address = Convert.ToInt16(ToolFunc.GetNodeAttribute(include, "value", "-1"));
			include = cn.SelectSingleNode("base[@name='description']");
			Description = ToolFunc.GetNodeAttribute(include, "value", string.Empty);
		}
	}

	/// <summary>
	/// An option of a variable: either a literal Value or the name of another variable in Variable,
	/// resolved by GetConditionValue.
	/// </summary>
	public class CydevioCondition
	{
		public string Name;
		public string Value;
		public string Variable;
		public CydevioVariable Parent;
		/// <summary>
		/// Copies the fields but attaches the condition to the given parent, which the copied
		/// variable supplies.
		/// </summary>
		public CydevioCondition(CydevioCondition kc, CydevioVariable parent) {
			Name = kc.Name;
			Value = kc.Value;
			Variable = kc.Variable;
			Parent = parent;
		}

		public CydevioCondition( XmlNode n, CydevioVariable parent)
		{
			Name = ToolFunc.GetNodeAttribute(n, "name", "");
			Value = ToolFunc.GetNodeAttribute(n, "value", "");
			Variable = ToolFunc.GetNodeAttribute(n, "variable", "");
			Parent = parent;
		}
		
		/// <summary>
		/// Constructor for store advanced user values.
		/// </summary>
		/// <param name="cname">Name of parent variable.</param>
		/// <param name="cvalue">Default value.</param>
		public CydevioCondition(string cname, string cvalue)
		{
			// Parent is left unset here, unlike the other two constructors.
			Name = cname;
			Value = cvalue;
			Variable = "";
		}
	}
	
	/// <summary>
	/// Pointer position remembered for drags; the MoveTo methods set a coordinate and return how
	/// far it moved.
	/// </summary>
	public struct ComponentPoint
	{
		public int X, Y;
		
		public int MoveXTo( int cord )
		{
			// Example: X = 10 and cord = 25 give dif = 15, and X becomes 25.
			int dif = cord - X;
			X += dif;
			return dif;
		}
		
		public int MoveYTo( int cord )
		{
			int dif = cord - Y;
			Y += dif;
			return dif;
		}
	}

	/// <summary>
	/// One canvas layer. The order of Components is both draw order (later ones on top) and hit
	/// priority (later ones win).
	/// </summary>
	public class CydevioLevel
	{
		// create a constructor for creating new levels
		public CydevioLevel() {
			Components = new List<CydevioComponent>();
			Size = Glob.DefaultCanvasSize;
		}
		
		/// <summary>
		/// The copy shares the same Components list object until ComponentBringToFront or
		/// ComponentSendToBack replace it. AnimatedComponents, IsExpanded and LastSelected start at
		/// their defaults.
		/// </summary>
		public CydevioLevel(CydevioLevel kl)
		{
			Name = kl.Name;
			Id = kl.Id;
			IsVisible = kl.IsVisible;
			Wallpaper = kl.Wallpaper;
			BgColor = kl.BgColor;
			Components = kl.Components;
			Parent = kl.Parent;
			Size = kl.Size;
		}
		
		public CydevioLevel(string lname, bool isvisible, int id) : this() {
			Name = lname;
			Id = id;
			IsVisible = isvisible;
		}
		
		public void AddComponent(CydevioComponent kc)
		{
			// Stores a copy, so the caller's instance is not on the level; the animated list is
			// rebuilt because the new component may be a bool animation.
			Components.Add(new CydevioComponent(kc));
			RebuildAnimations();
		}
		
		public CydevioComponent GetComponentAt( Point cur )
		{
			// The last match is the topmost drawn component; unlike SelectComponent, this ignores
			// IsViewable.
			return Components.LastOrDefault(kc => kc.IsAt(cur));
		}
		
		public string Name = string.Empty;
		public int Id;
		public bool IsVisible;
		public bool IsExpanded;
		
		// wallpaper parameters
		public Size Size { get; set; }
		public string Wallpaper;
		public Color BgColor = Glob.LevelColor;

		public List<CydevioComponent> Components;
		public List<CydevioComponent> AnimatedComponents;

		public CydevioSolution Parent;
		
		private ComponentPoint LastSelected;

		/// <summary>
		/// Selects the component by mouse position and returns it.
		/// </summary>
		/// <param name="cur">Mouse position.</param>
		/// <param name="multiselect">If set to <c>true</c> multiselect.</param>
		/// <returns>Component object.</returns>
		public CydevioComponent SelectComponent( Point cur, bool multiselect )
		{
			// Walks from the top down. Without multiselect, every component is deselected as it is
			// passed, and only the topmost viewable hit is selected. With multiselect, existing
			// selections stay. A hit also records the pointer for MoveComponent.
			bool cflag = true;	// continue flag
			CydevioComponent retComponent = null;
			
			for( int i = Components.Count - 1; i >= 0;  i-- ) {
				CydevioComponent c = Components[i];
				if( !multiselect ) {
					c.Base.IsSelected = false;
				}
				if( c.Base.IsViewable && c.IsAt( cur ) && cflag ) {
					c.Base.IsSelected = true;
					LastSelected.X = cur.X;
					LastSelected.Y = cur.Y;
					retComponent = c;
					cflag = false;
				}
			}
			return retComponent;
		}
		
		public CydevioComponent FlipSelectComponent( Point cur, bool flip )
		{
			CydevioComponent retComponent = GetComponentAt( cur );
			
			if( retComponent != null ) {
				// With flip the hit component toggles its selection; without flip it is forced to
				// selected.
				retComponent.Base.IsSelected = flip ? !retComponent.Base.IsSelected : true;			
				LastSelected.X = cur.X;
				LastSelected.Y = cur.Y;
			}

			return retComponent;
		}

		public void SelectComponent( Rectangle rectangle, bool multiselect )
		{
			// Selects every viewable component overlapping the rectangle; without multiselect, all
			// others are deselected.
			for( int i = Components.Count - 1; i >= 0;  i-- ) {
				CydevioComponent c = Components[i];
				if( !multiselect ) {
					c.Base.IsSelected = false;
				}
				if (c.Base.IsViewable && c.IsIn(rectangle))  {
					c.Base.IsSelected = true;
				}
			}
		}
		
		public void RebuildAnimations() 
		{
			// Rebuilt from scratch on each call, but an existing BoolAnimation is kept, so its
			// running state survives.
			AnimatedComponents = new List<CydevioComponent>();
			foreach (CydevioComponent component in Components) {
				if (component.Properties.Class == ComponentClass.Widget && component.Base.FileName == "bool_animation.xml") {
					if (component.BoolAnimation == null)
						component.BoolAnimation = new BoolAnimation(component);
					AnimatedComponents.Add(component);
				}
			}
		}		

		/// <summary>
		/// Animates the components of this level.
		/// </summary>
		/// <returns><c>True</c> if animations are active.</returns>
		public bool Animate()
		{
			// AnimatedComponents must have been built by RebuildAnimations first. The result is
			// true if at least one enabled animation advanced a frame.
			bool isActive = false;
			foreach (CydevioComponent kc in AnimatedComponents) {
				if (kc.BoolAnimation.Enabled) {
                    kc.BoolAnimation.NextFrame();
					isActive = true;
				}
			}
			return isActive;
		}	

		/// <summary>
		/// Returns list of components that are selected.
		/// </summary>
		/// <returns>Selected components.</returns>
		public List<CydevioComponent> ListSelectedComponents()
		{
			List<CydevioComponent> retLst = new List<CydevioComponent>();
			// The result runs from topmost to bottom, the reverse of Components.
			for( int i = Components.Count - 1; i >= 0;  i-- ) {
				if( Components[i].Base.IsSelected )
					retLst.Add(Components[i]);
			}
			return retLst;
		}
		
		public void SetSelectionOnComponents( bool status )
		{
			foreach( CydevioComponent kc in Components )
				kc.Base.IsSelected = status;
		}
		
		public void ShowOffSightComponent( Rectangle rect )
		{
			foreach( CydevioComponent kc in Components )
				if( !ToolFunc.PointInRect( kc.Base.Location, rect ) ) {
					// Uses only the rectangle's size, not its position. With an 800x600 rect and a
					// 25x24 icon, the component moves to ((800-25)/2, (600-24)/2) = (387, 288).
					kc.Base.Location.X = (rect.Width - kc.Properties.IconWidth) / 2;
					kc.Base.Location.Y = (rect.Height - kc.Properties.IconHeight) / 2;
				}
		}
		
		public void SetLockOnComponents( bool lockState )
		{
			foreach( CydevioComponent kc in Components ) {
				if( kc.Base.IsSelected ) {
					kc.Base.IsLocked = lockState;
				}
			}
		}
		
		public void SetTextPosition( Sides position )
		{
			foreach( CydevioComponent kc in Components ) {
				if( kc.Base.IsSelected ) {
					kc.Base.TextPosition = position;
				}
			}
		}		
		
		/// <summary>
		/// Moves the component, keeping relative positions
		/// </summary>
		/// <param name="cur">Mouse coordinates.</param>
		public void MoveComponent( Point cur )
		{
			// calculate position offset
			int dx = LastSelected.MoveXTo( cur.X );
			// MoveXTo and MoveYTo also store cur, so each call moves by the change since the last
			// one; from (100,100) to (110,95), dx is 10 and dy is -5.
			int dy = LastSelected.MoveYTo( cur.Y );
			bool flag = false;
			foreach( CydevioComponent kc in Components )
                if( kc.Base.IsSelected && !kc.Base.IsLocked )
                    if( kc.Base.IsDeletable ) {
                        kc.MoveX( dx );
                        kc.MoveY( dy );
                    }
                    else
                        flag = true; // There is communications modules on canvas - bad idea to move them
			if( flag )
				MessageBox.Show( "Nìkteré komponenty nemohhly být pøesunuty. Otevøete projekt v režimu povolených zmìn.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}
		
		public void MoveComponent( int difx, int dify )
		{
			// Unlike the pointer version, this ignores IsLocked and IsDeletable and leaves
			// LastSelected unchanged.
			foreach( CydevioComponent kc in Components )
				if( kc.Base.IsSelected ) {
					kc.MoveX( difx );
					kc.MoveY( dify );
				}
		}
		
		public void RemoveComponent( List<CydevioComponent> rcl )
		{
			// Removal is by reference, and components not on the level are ignored.
			foreach( CydevioComponent kc in rcl )
				Components.Remove( kc );
		}
		
		public bool SelectedComponentExists()
		{
			foreach( CydevioComponent kc in Components )
				if( kc.Base.IsSelected )
					return true;
			return false;
		}
		
		public void ComponentBringToFront( List<CydevioComponent> kcs )
		{
			// Builds a new list and appends kcs in their given order, so they draw last; entries
			// of kcs not already on the level are added as well.
			Components = Components.Where(k => !kcs.Contains( k )).ToList();
			Components.AddRange( kcs );
		}
		
		public void ComponentSendToBack( List<CydevioComponent> kcs )
		{
			Components = Components.Where(k => !kcs.Contains( k )).ToList();
			// Same filtering as ComponentBringToFront, but kcs are inserted at the start, so they
			// draw first and lose hit priority.
			Components.InsertRange( 0, kcs );
		}

		public void ComponentAlignHorizontally( CydevioComponent kc )
		{
			// Every selected component takes the reference component's Y; the reference itself is
			// unchanged even if selected.
			foreach( CydevioComponent c in Components )
				if( c.Base.IsSelected )
					c.Base.Location.Y = kc.Base.Location.Y;
		}
		
		public void ComponentAlignVertically( CydevioComponent kc )
		{
			foreach( CydevioComponent c in Components )
				if( c.Base.IsSelected )
					c.Base.Location.X = kc.Base.Location.X;
		}

		public void Draw( Graphics gr, AccessRole viewrole )
		{
			// draw background				
			if (!string.IsNullOrEmpty(Wallpaper))
            {
				// The wallpaper is drawn at its zoomed size from the origin, and the zoomed image
				// is disposed right after drawing. Parent must be set, because its connection
				// status is read below.
				Image img = ToolFunc.ZoomImage(ImageLibrary.Instance.GetImage( Wallpaper ), Zoom.Instance.Ratio);
				gr.DrawImage( img, new Rectangle(0, 0, img.Width, img.Height) );
				img.Dispose();
			}
			
			foreach( CydevioComponent kc in Components )
			{
				if( kc.Base.IsViewable )
					kc.Draw( gr, viewrole );
			}
			
			// draw status
			if (Parent.ConnectionDetails.Status != ConnectionStatus.Ok) {
				// show grey background
				Rectangle canvasRect = new Rectangle(0, 0, Size.Width, Size.Height);
				// A dark-blue fill with alpha 99 over the whole canvas dims the components drawn
				// above.
				Color colorBgGrey = Color.FromArgb(99, Color.DarkBlue);
				gr.FillRectangle(new SolidBrush(colorBgGrey), canvasRect);
				
				string errorMessage = string.Empty;
				// Any status other than the two named cases shows the network error text.
				switch (Parent.ConnectionDetails.Status) {
					case ConnectionStatus.MasterError :
						errorMessage = Loc.W("errMsgMasterError");
						break;
					case ConnectionStatus.NetworkError :
						errorMessage = Loc.W("errMsgNetworkError");
						break;
					default :
						errorMessage = Loc.W("errMsgNetworkError");
						break;
				}
				if (!string.IsNullOrEmpty(Parent.ConnectionDetails.Message)) {
					errorMessage += "\n"+Parent.ConnectionDetails.Message;
				}
				Font fWarnings = SystemFonts.MessageBoxFont;
				Rectangle tSize = ToolFunc.MeasureText(errorMessage, fWarnings);
				
				int bordersize = 4;
				int padding = 50;
				// Centers the box. On an 800x600 canvas with 200x20 text, the box is 250x70 at
				// (273, 263). The centered text is then placed at x = 273 + 126 = 399 and y = 263
				// + 2 + 25 - 10 = 280.
				int warningLeft = (canvasRect.Width - tSize.Width - padding - bordersize) / 2;
				int warningTop = (canvasRect.Height - tSize.Height - padding - bordersize) / 2;
				
				ToolFunc.DrawRectangle(gr, Color.DarkRed, Color.White, bordersize, new Rectangle(warningLeft, warningTop, tSize.Width + padding, tSize.Height + padding ));
				StringFormat sfCenter = new StringFormat();
				sfCenter.Alignment = StringAlignment.Center;
				
				bordersize = bordersize / 2;
				warningLeft += (padding + tSize.Width + bordersize) / 2;
				warningTop += bordersize + padding / 2 - tSize.Height / 2;
				gr.DrawString(errorMessage, fWarnings, new SolidBrush(Color.Black), warningLeft, warningTop, sfCenter);
			}
		}
		
		/// <summary>
		/// Always writes components with saveAll set, so design-time values such as dtid are kept
		/// in the project file.
		/// </summary>
		public XmlElement ToXmlElement( XmlDocument doc )
		{
			XmlElement element = doc.CreateElement("level");
			element.SetAttribute("name", Name);
			element.SetAttribute("visible", ToolFunc.BoolToString(IsVisible));
			element.SetAttribute("id", Id.ToString());
			element.SetAttribute("bgcolor", ColorLibrary.ColorToColorString( BgColor ));
			element.SetAttribute("width", Size.Width.ToString());
			element.SetAttribute("height", Size.Height.ToString());
			if (!string.IsNullOrEmpty(Wallpaper))
				element.SetAttribute("wallpaper", Wallpaper);
			
			foreach (var kc in Components)
				element.AppendChild(kc.ToXmlElement(doc, true));

			return element;
		}

		/// <summary>
		/// Skrátená verze pro tvorbu reportu.
		/// </summary>
		public XmlElement ToXmlReportElement( XmlDocument doc )
		{
			// Writes only the name and visibility as text child elements, without components or
			// canvas settings.
			XmlElement element = doc.CreateElement( "level" );

			XmlElement name_element = doc.CreateElement( "name" );
			name_element.InnerText = Name;
			element.AppendChild( name_element );

			XmlElement visible_element = doc.CreateElement( "visible" );
			visible_element.InnerText = ToolFunc.BoolToString( IsVisible );
			element.AppendChild( visible_element );

			return element;
		}
	}
}

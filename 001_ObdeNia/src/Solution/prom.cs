using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;
using ObdeNia.Compiler;

namespace ObdeNia.Solution
{
    /// <summary>
    /// Variables are parts of components which contain their values and attributes in nvmsign.xml file. 
    /// </summary>
    public class CydevioVariable
    {
        /// <summary>
        /// Attributes defines the properties of all variables corresponding with the lobster standard. There are all stuff readed from xml file: name, value, info, type, access (project, service, runtime), bin, provides, requires, bus_address, branch_address, base_bus 
        /// All attributes could be getted/setted by in the IntelliDrive using a specified keywords. AS parameter use strings (to simplify the work with different types of variables, all variables should be parsed before), keywords should be private and global-local.
        /// </summary>
        public CydevioVariableAttributes Attributes;

        /// <summary>
        /// ValueType defines the type from which the variable was created. Also all values of the attribute should lead follow the restrictions of the specified types. The value of the attribute should be the lower letters wrote type of the electronic element. The types definitions are located in the Cydevio_Edit\Resources\nvmsigntypes.xml file. After the BravoRix construction, it's attributes are gettable/settable in IntelliDrive (according to specified keywords).
        /// </summary>
        public BravoRix ValueType;

        /// <summary>
        /// Conditions is a list of variable restrictions. When defined variable_project condition that is different from the variable itself, it will provide the electronic element with it's conditions. IntelliDrive should not be able to set/get the conditions of the variable (the CydevioCondition defines the restrictions itself), but can work with the provided variable itself. Actually when the CydevioVariable is provided by the element with custom condition, The variable is removed, variable with provided conditions is created and variable value is changed to project selected value. 
        /// </summary>
        public Dictionary<string, CydevioCondition> Conditions;

        /// <summary>
        /// Parent defines the component the variable is from. If variable is part of some struct, in the name of the variable the struct name is inserted and the ':' symbol follows. Variables in struct doesn't have to be parts of other components unless something is provided to other variables in the layout. 
        /// </summary>
        public CydevioComponent Parent;

        /// <summary>
        /// True when no selector variable is named, or when the parent's selector variable holds
        /// this variable's name. Parent must be set whenever varSelectParentVariable is.
        /// </summary>
        public bool varSelectSatisfy
        {
            get
            {
                return (string.IsNullOrEmpty(varSelectParentVariable) || (Parent.Variables.ContainsKey(varSelectParentVariable) && Parent.Variables[varSelectParentVariable].Value == this.Name));
            }
        }

        public List<string> varSelect = new List<string>();
        public string varSelectParentVariable = null;

        /// <summary>
        /// The empty constructor.
        /// </summary>
        public CydevioVariable()
        {

        }
        /// <summary>
        /// The copy constructor. 
        /// </summary>
        /// <param name="kv">A variable that will be copied.</param>
        ///
        public CydevioVariable(CydevioVariable kv, CydevioComponent parent)
        {
            // Conditions are rebuilt so that they point at this new variable rather than kv.
            Attributes = new CydevioVariableAttributes(kv.Attributes);
            ValueType = new BravoRix(kv.ValueType);
            if (kv.Conditions != null)
            {
                Conditions = new Dictionary<string, CydevioCondition>();
                foreach (string condname in kv.Conditions.Keys)
                    Conditions.Add(condname, new CydevioCondition(kv.Conditions[condname], this));
            }
            DontTouch = kv.DontTouch;
            Parent = parent;
            RuntimeValue = kv.RuntimeValue;
            // The varSelect list instance is shared with kv, not copied.
            varSelect = kv.varSelect;
            varSelectParentVariable = kv.varSelectParentVariable;
        }

        /// <summary>
        /// The CydevioVariable constructor. Uses the node as parameter. 
        /// </summary>
        public CydevioVariable(XmlNode n, CydevioComponent parent)
        {
            Attributes = new CydevioVariableAttributes();
            Attributes.Name = ToolFunc.GetNodeAttribute(n, "name", "noname");
            Attributes.Value = ToolFunc.GetNodeAttribute(n, "value");
            // The "$ENV_" reference is recorded in EnvVariable, while Value keeps the raw text.
            if (Attributes.Value.StartsWith("$ENV_"))
                Attributes.EnvVariable = Attributes.Value;
            // A missing type attribute makes the variable a "string".
            ValueType = new BravoRix(ToolFunc.GetNodeAttribute(n, "type", "string"));
            Attributes.Access = AccessRights.FromAccessString(ToolFunc.GetNodeAttribute(n, "access", ""));
            Attributes.Bin = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(n, "bin", ""));
            Attributes.Provides = ToolFunc.GetNodeAttribute(n, "provides", "");
            Attributes.Requires = ToolFunc.GetNodeAttribute(n, "requires", "");
            // Convert.ToInt16 throws on text that is not a whole number within short range. A
            // missing attribute gives -1.
            Attributes.Offset = Convert.ToInt16(ToolFunc.GetNodeAttribute(n, "offset", "-1"));
            Attributes.Mask = Convert.ToInt16(ToolFunc.GetNodeAttribute(n, "mask", "-1"));

            // Conditions stay null unless the variable provides or requires something and has
            // child nodes. The copy constructor checks for that null.
            if ((Attributes.Provides != "" || Attributes.Requires != "") && n.ChildNodes.Count > 0)
            {
                XmlNodeList children = n.ChildNodes;
                Conditions = new Dictionary<string, CydevioCondition>();
                foreach (XmlNode child in children)
                    if (child.Name == "condition")
                    {
                        CydevioCondition KCondition = new CydevioCondition(child, this);
                        if (KCondition.Name != "")
                        {
                            // A duplicate condition name makes Dictionary.Add throw. A nameless
                            // condition is skipped with a warning.
                            Conditions.Add(KCondition.Name, KCondition);
                            Attributes.HasConditions = true;
                        }
                        else
                            System.Windows.Forms.MessageBox.Show(Loc.W("errMsgNamelessCondition") + " " + Environment.NewLine, Loc.W("txtWarning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
            }


            Attributes.DefaultHistory = ToolFunc.GetNodeAttribute(n, "history", string.Empty);
            Attributes.ShortHistDelay = ToolFunc.StringToNullableInt(ToolFunc.GetNodeAttribute(n, "short_hist_delay", null));
            Attributes.ShortHistSize = ToolFunc.StringToNullableInt(ToolFunc.GetNodeAttribute(n, "short_hist_size", null));
            Attributes.LongHistDelay = ToolFunc.StringToNullableInt(ToolFunc.GetNodeAttribute(n, "long_hist_delay", null));
            Attributes.LongEdgeHist = ToolFunc.StringToNullableBool(ToolFunc.GetNodeAttribute(n, "long_history_edge", null));
            Attributes.ShortEdgeHist = ToolFunc.StringToNullableBool(ToolFunc.GetNodeAttribute(n, "short_history_edge", null));

            // Bus and branch addresses are read only for providers or for "bus"/"branch" types.
            // Otherwise they keep the default -1.
            if (Attributes.Provides != "" || ValueType.Name == "bus")
                Attributes.DefBusAddress = Convert.ToInt16(ToolFunc.GetNodeAttribute(n, "bus_address", "-1"));
            if (Attributes.Provides != "" || ValueType.Name == "branch")
                Attributes.DefBranchAddress = Convert.ToInt16(ToolFunc.GetNodeAttribute(n, "branch_address", "-1"));
            if (Attributes.Provides != "" || ValueType.Name == "bus")
                Attributes.BaseBus = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(n, "base_bus", "false"));

            Info = ToolFunc.GetNodeAttribute(n, "info");
            Parent = parent;
        }


        /// <summary>
        /// Searches the Name of a component in variable name. Used in sorting variables and identifies which components they belongs/provides/requires. 
        /// </summary>
        /// <param name="cname">name of the component this variable will be identified if it is part of.</param>
        /// <returns>true is variable belongs to the defined component.</returns>
        public bool ContainsComponentName(string cname)
        {
            // Matches either the whole Value or its first SplitByPoint part.
            string[] sttmp = ToolFunc.SplitByPoint(Value);
            if (Value == cname || sttmp[0] == cname)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Replace the variable name to get some order after an renaming of an component.
        /// </summary>
        /// <param name="oldname">old name that should be replaced.</param>
        /// <param name="newname">new name of variable with replaced name part.</param>
        public void SolveNameDependencies(string oldname, string newname)
        {
            string[] sttmp = ToolFunc.SplitByPoint(Value);
            // An exact match is not renamed for enum types, whose Value holds an enum name. A
            // value whose first SplitByPoint part is oldname becomes newname, a point, and its
            // second part.
            if (Value == oldname && !ValueType.IsEnum)
                Value = newname;
            else if (sttmp[0] == oldname)
                Value = newname + "." + sttmp[1];
        }

        /// <summary>
        /// Identify the rights of reading, for the user to know the variable, don't write it to the data file. 
        /// </summary>
        /// <returns>true if the specified user role could know the variable</returns>
        public bool ReadRights(AccessRole urole)
        {
            // Architect can always read. Service can read with either service or user read rights.
            if (urole == AccessRole.Architect)
                return true;
            else if ((urole == AccessRole.Service) && (Attributes.Access.ServiceRead || Attributes.Access.UserRead))
                return true;
            else if ((urole == AccessRole.User) && Attributes.Access.UserRead)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Identify the rights of writing, for the user to change the variable, write to the data file. 
        /// </summary>
        /// <returns>true if the specified user role could change the variable</returns>
        public bool WriteRights(AccessRole urole)
        {
            // Unlike reading, Architect may write only with ProjectantWrite.
            if ((urole == AccessRole.Architect) && Attributes.Access.ProjectantWrite)
                return true;
            else if ((urole == AccessRole.Service) && (Attributes.Access.ServiceWrite || Attributes.Access.UserWrite))
                return true;
            else if ((urole == AccessRole.User) && Attributes.Access.UserWrite)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Getter and Setter for Variable name in properties. 
        /// </summary>
        public string Name
        {
            get
            {
                return Attributes.Name;
            }
            set
            {
                Attributes.Name = value;
            }
        }
        /// <summary>
        /// Getter for FullName. 
        /// </summary>
        public string FullName
        {
            get
            {
                // Without a parent the name still gets a leading point, e.g. ".speed".
                if (Parent != null)
                    return Parent.Name + "." + Name;
                else
                    return "." + Name;
            }
        }

        /// <summary>
        /// Getter and Setter for the CydevioVariable value. Variable value in IntelliDrive should be gettable by AttributeValueString or some other method. The setter uses AttributeValueString as parameter. According to the type of the variable should be easy to identify the correct value by BravoRix.Name or BravoRix.BaseType.
        /// </summary>
        public string Value
        {
            get
            {
                return Attributes.Value;
            }
            set
            {
                Attributes.Value = value;
            }
        }

        /// <summary>
        /// Getter for real value (translates enum names into their values and scales numeric values).
        /// </summary>
        public string RealValue
        {
            get
            {
                // Enum variables hold an enum name. Its value is looked up in the types file and
                // then scaled like a plain number.
                if (ValueType.IsEnum)
                {
                    string stRealValue = BravoRix.GetEnumValue(ValueType, Value);
                    if (BravoRix.IsNumeric(ValueType))
                    {
                        stRealValue = ParseNumeric(stRealValue).ToString(Glob.NumberFormat);
                    }
                    return stRealValue;
                }
                else if (BravoRix.IsNumeric(ValueType))
                {
                    return ParseNumeric(Value).ToString(Glob.NumberFormat);
                }
                else
                    return Value;
            }
        }

        private double ParseNumeric(string inputStr)
        {
            // Unparsable text, including an empty string, gives 0. Example: "#1A" with Scale 10
            // gives 260, and "2.5" with Scale 10 gives 25.
            double result = 0;
            NumberStyles style = NumberStyles.Float;
            string stringToParse = inputStr;
            if (stringToParse.StartsWith("#"))
            {
                stringToParse = inputStr.Substring(1);
                style = NumberStyles.HexNumber;
                int hexint = 0;
                if (Int32.TryParse(stringToParse, style, Glob.NumberFormat, out hexint))
                {
                    result = hexint;
                    result *= ValueType.Scale;
                }
            }
            else if (double.TryParse(stringToParse, style, Glob.NumberFormat, out result))
                result *= ValueType.Scale;
            return result;
        }

        /// <summary>
        /// Getter and Setter for RuntimeValue.
        /// </summary>
        public string RuntimeValue
        {
            get;
            set;
        }

        public byte[] ByteArray
        {
            get
            {
                byte length = 4;
                // Types other than numeric, string and bool give a single zero byte.
                byte[] bytearray = new byte[1];

                if (BravoRix.IsNumeric(ValueType))
                {
                    // RealValue is already scaled, so the bytes carry the scaled number. The int
                    // cast truncates non-float values, e.g. 12.7 becomes 12.
                    double d = Double.Parse(RealValue, Glob.NumberFormat);
                    switch (ValueType.BaseType)
                    {
                        case "byte":
                            length = 1;
                            break;
                        case "sbyte":
                            length = 1;
                            break;
                        case "short":
                            length = 2;
                            break;
                        case "long":
                            length = 4;
                            break;
                        case "float":
                            length = 4;
                            break;
                    }
                    if (ValueType.BaseType == "float")
                        bytearray = BitConverter.GetBytes((float)d);
                    else
                        bytearray = ToolFunc.GetBytes((int)d, length);
                    return bytearray;
                }
                else if (ValueType.BaseType == "string")
                {
                    // Strings always take SizeOf bytes: shorter text is zero-padded and longer
                    // text is cut off.
                    bytearray = new byte[(int)ValueType.SizeOf];
                    Array.Clear(bytearray, 0, bytearray.Length);
                    byte[] stringbytearray = ToolFunc.StringToBytes1250(RealValue);

                    int copylength = (stringbytearray.Length > bytearray.Length) ? bytearray.Length : stringbytearray.Length;
                    Array.Copy(stringbytearray, 0, bytearray, 0, copylength);
                    return bytearray;
                }
                else if (ValueType.BaseType == "bool")
                {
                    bytearray[0] = (RealValue == "true") ? (byte)1 : (byte)0;

                    if (Attributes.Mask != 0)
                    {
                        // Shifts the 0/1 bit to the lowest set bit of Mask, e.g. Mask 8 shifts
                        // three times and gives 8. The default Mask -1 leaves the bit at position
                        // 0. Mask 0 is excluded because the loop would never end.
                        for (int i = 1; (Attributes.Mask & i) == 0; i = i << 1)
                        {
                            bytearray[0] = (byte)(bytearray[0] << 1);
                        }
                    }
                    return bytearray; ;
                }
                else
                    return bytearray;
            }
        }

        /// <summary>
        /// Getter and Setter for Info (info used for explanation of any element or variable. Value of this attribute will be written out as info tag in the project file. This attribute is also added to all elements provided by other elements and all varaiables provided by element condition. In IntelliDrive should also be able to set/get the info attribute value. 
        /// </summary>
        public string Info
        {
            get
            {
                return Attributes.Info;
            }
            set
            {
                Attributes.Info = value;
            }
        }


        /// <summary>
        /// Not intended for construction use. Criteria only for the save method. Identify if variable should be written out or is it provided/required and will be recreated every time project is loaded. If bin is true, variable is written out, else it's ignored. 
        /// </summary>
        public bool IsBuildable
        {
            get
            {
                // Bin or runtime access is enough for the variable to be written out.
                return (Attributes.Bin || Attributes.Access.RuntimeAccessible);
            }
        }

        /// <summary>
        /// Not intended for construction use - information for GUI what to do in panel table - allow deleting
        /// </summary>
        public bool DontTouch
        {
            get;
            set;
        }

        public override string ToString()
        {
            return this.FullName;
        }
    }

    /// <summary>
    /// Class used to simplify the variable class. There are all variable attributes that defines the behavior of the variable. For explanation of all variable see the variable class. 
    /// </summary>
    public class CydevioVariableAttributes
    {
        public string Name;
        public string Value;

        /// <summary>
        /// Provided enable the element to provide variables with same attributes (name (with component.variable name), value, info, rights, bin.
        /// </summary>
        public string Provides;

        /// <summary>
        /// requires variable list that requires the element to have defined variables to function correct. Lobster do not allow to add element that requires some other element before the other element is setted in the project.
        /// </summary>
        public string Requires;
        public string Info;
        public string EnvVariable;

        public string DefaultHistory;
        public string UserHistory;


        public int? ShortHistDelay;
        public int? ShortHistSize;
        public int? LongHistDelay;

        public int Offset;
        public int Mask;

        public bool HasConditions = false;
        public bool BaseBus = false;
        public bool Bin = false;
        public int DefBusAddress = -1;
        public int DefBranchAddress = -1;
        public int BusAddress = -1;
        public int BranchAddress = -1;

        public bool? ShortEdgeHist = false;
        public bool? LongEdgeHist = false;

        public int Index = 0;

        /// <summary>
        /// Access modes the variable can be accessed.
        /// </summary>
        public AccessRights Access = new AccessRights();

        /// <summary>
        /// An empty constructor.
        /// </summary>
        public CydevioVariableAttributes()
        {
        }

        /// <summary>
        /// The copy constructor. 
        /// </summary>
        /// <param name="kva">A variable attributes which will be copied.</param>
        ///
        public CydevioVariableAttributes(CydevioVariableAttributes kva)
        {
            Name = kva.Name;
            Value = kva.Value;
            Info = kva.Info;
            Provides = kva.Provides;
            Requires = kva.Requires;
            Access = kva.Access;
            Bin = kva.Bin;
            HasConditions = kva.HasConditions;
            DefBusAddress = kva.DefBusAddress;
            DefBranchAddress = kva.DefBranchAddress;
            BusAddress = kva.BusAddress;
            BranchAddress = kva.BranchAddress;
            BaseBus = kva.BaseBus;
            DefaultHistory = kva.DefaultHistory;
            UserHistory = kva.UserHistory;
            ShortEdgeHist = kva.ShortEdgeHist;
            ShortHistDelay = kva.ShortHistDelay;
            ShortHistSize = kva.ShortHistSize;
            LongEdgeHist = kva.LongEdgeHist;
            LongHistDelay = kva.LongHistDelay;
            Offset = kva.Offset;
            Mask = kva.Mask;
            Index = kva.Index;
            EnvVariable = kva.EnvVariable;
        }

        public string History
        {
            get
            {
                // A non-empty user history overrides the default.
                return string.IsNullOrEmpty(UserHistory) ? DefaultHistory : UserHistory;
            }
        }

        public bool DesignTime
        {
            get
            {
                // Design-time means writable by the architect role through ProjectantWrite.
                return this.Access.ProjectantWrite;
            }
        }
    }
}

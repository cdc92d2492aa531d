/*
 * Loads a grab template from XML (ID and Info properties, typed variables, before and after action
 * lines, and components), saves it back in the same layout, and evaluates the {% … %} tags inside
 * variable and component values. Evaluation shares a dictionary of integer working variables:
 * EvalLocalVariables builds it from the globals, runs the before actions and rewrites the grab's
 * own variables. EvalComponents needs that dictionary, so it must come second; it rewrites
 * component values, runs the after actions and writes every working value back to the globals.
 * Each tag is tried first as an integer equation and, on a type mismatch, as a string lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

namespace ObdeNia.Solution
{
    public class ComponentsGrab
    {
        /// <summary>
        /// Set-only from outside and read for @ lookups, which resolve a name among the solution's
        /// variables, so it must be assigned before tags using @ are evaluated.
        /// </summary>
        public CydevioSolution Solution
        {
            private get;
            set;
        }

        public string Name { get; set; }
        public string Info { get; set; }
        public string FileName { get; set; }
        public List<CydevioComponent> Components { get; private set; }
        /// <summary>
        /// Grab-level variables by name; for each one, RuntimeValue keeps the loaded template text
        /// and Value receives the evaluated text.
        /// </summary>
        public Dictionary<string, CydevioVariable> Variables;
        
        private const string OPEN_TAG = "{%";
        private const string CLOSE_TAG = "%}";
        private List<string> _actionsBefore;
        private List<string> _actionsAfter;
        /// <summary>
        /// Integer working variables, created by EvalLocalVariables and then read and written by
        /// EvalComponents and by every tag and action evaluated after it.
        /// </summary>
        private Dictionary<string, int> _workingvars;
        
        /// <summary>
        /// TypeMismatch lets ProcessTag retry a tag as a string; ProcessTag reports every failure
        /// to its callers as Error.
        /// </summary>
        public enum ErrorType { None = 0, Error = 1, TypeMismatch = 2 }

        public struct EvalResult
        {
            public ErrorType Error;
            public string Messsage;

            public EvalResult(ErrorType error, string message)
            {
                Error = error;
                Messsage = message;
            }
        }

        public ComponentsGrab()
        {
            Components = new List<CydevioComponent>();
            _actionsBefore = new List<string>();
            _actionsAfter = new List<string>();
            Variables = new Dictionary<string, CydevioVariable>();
            Name = string.Empty;
            Info = string.Empty;
        }

        /// <summary>
        /// Copies by writing this grab to XML text and loading that into a new grab, so the copy
        /// also gets the class-sorted component order that saving applies; Solution and FileName
        /// are not carried over.
        /// </summary>
        public ComponentsGrab Copy()
        {
            ComponentsGrab cg = new ComponentsGrab();
            cg.LoadFromString(this.ToString());
            return cg;
        }

        /// <summary>
        /// Keeps the caller's list object itself, so changes made through either reference are seen
        /// by both until a save replaces Components with a new sorted list.
        /// </summary>
        public void LoadList(List<CydevioComponent> componentList)
        { 
            Components = componentList;
        }

        public void LoadFromFile(string fileName, bool loadInfosOnly = false)
        {
            XmlDocument docGrab = new XmlDocument();
            // A null resolver stops the XML parser from fetching external resources such as DTDs.
            docGrab.XmlResolver = null;
            docGrab.Load(fileName);
            LoadFromXml(docGrab, loadInfosOnly);
            // FileName is set only after the load succeeded; load and parse errors propagate to
            // the caller.
            FileName = fileName;
        }

        /// <summary>
        /// Any failure, including malformed XML or a duplicate variable name, is reported as false;
        /// whatever was loaded before the failure stays in place.
        /// </summary>
        public bool LoadFromString(string xmlString)
        {
            try
            {

                XmlDocument docGrab = new XmlDocument();
                docGrab.XmlResolver = null;
                docGrab.LoadXml(xmlString);
                LoadFromXml(docGrab, false);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void LoadFromXml(XmlDocument doc, bool loadInfosOnly)
        {
            Name = ToolFunc.GetPropertyValue(doc, "ID", Loc.W("txtNoname"));
            Info = ToolFunc.GetPropertyValue(doc, "Info", string.Empty);

            // Info-only loading leaves variables, actions and components as they were.
            if (loadInfosOnly)
                return;

            XmlNodeList varsNodes = doc.SelectNodes("//variables/variable");
            Variables = new Dictionary<string, CydevioVariable>();

            foreach (XmlNode varNode in varsNodes)
            {
                CydevioVariable kv = new CydevioVariable(varNode, null);
                // RuntimeValue keeps the template so each EvalLocalVariables pass starts from the
                // unevaluated text; a repeated variable name makes Add throw.
                kv.RuntimeValue = kv.Value;
                kv.DontTouch = false;
                Variables.Add(kv.Name, kv);
            }

            // Several before (or after) elements are merged, in document order, into one action
            // list.
            varsNodes = doc.SelectNodes("//actions/before");
            _actionsBefore.Clear();
            foreach (XmlNode varNode in varsNodes)
            {
                string a = varNode.InnerText;
                _actionsBefore.AddRange(GetValidActions(a));
            }

            varsNodes = doc.SelectNodes("//actions/after");
            _actionsAfter.Clear();
            foreach (XmlNode varNode in varsNodes)
            {
                string a = varNode.InnerText;
                _actionsAfter.AddRange(GetValidActions(a));
            }

            varsNodes = doc.SelectNodes("//components/component");
            Components.Clear();
            foreach (XmlNode varNode in varsNodes)
                Components.Add(new CydevioComponent(varNode, true));
        }

        public void SaveToFile(string filename)
        {
            SaveToXml().Save(filename);
        }

        public override string ToString()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.IndentChar = '\t';
            xtw.Formatting = Formatting.Indented;
            SaveToXml().WriteTo(xtw);
            return sw.ToString();
        }

        private XmlDocument SaveToXml()
        {
            // Reorders Components before writing: rooms, devices, drivers, widgets, then every
            // other class, keeping the existing order inside each group because Where preserves
            // sequence. The property then holds a new list, which ends any sharing set up by
            // LoadList.
            Components = 
                Components.Where(c => c.Properties.Class == ComponentClass.Room)
                    .Concat(Components.Where(c => c.Properties.Class == ComponentClass.Device))
                    .Concat(Components.Where(c => c.Properties.Class == ComponentClass.Driver))
                    .Concat(Components.Where(c => c.Properties.Class == ComponentClass.Widget))
                    .Concat(
                        Components.Where(c => 
                            !(new[] { 
                                ComponentClass.Room, 
                                ComponentClass.Device, 
                                ComponentClass.Driver, 
                                ComponentClass.Widget }).Contains(c.Properties.Class))
                        ).ToList();

            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlElement grabNodeRoot = xmlDoc.CreateElement("grab");
            grabNodeRoot.SetAttribute("system", Glob.SystemName);
            grabNodeRoot.SetAttribute("major-version", Glob.GeneratorVersionMajor.ToString());
            grabNodeRoot.SetAttribute("minor-version", Glob.GeneratorVersionMinor.ToString());
            grabNodeRoot.SetAttribute("version", Glob.GeneratorVersion);
            xmlDoc.AppendChild(grabNodeRoot);

            XmlElement generalNode = xmlDoc.CreateElement("property");
            generalNode.SetAttribute("name", "ID");
            generalNode.SetAttribute("value", Name);
            grabNodeRoot.AppendChild(generalNode);

            generalNode = xmlDoc.CreateElement("property");
            generalNode.SetAttribute("name", "Info");
            generalNode.SetAttribute("value", Info);
            grabNodeRoot.AppendChild(generalNode);

            generalNode = xmlDoc.CreateElement("variables");
            foreach (CydevioVariable kv in Variables.Values)
            {
                XmlElement varNode = xmlDoc.CreateElement("variable");
                varNode.SetAttribute("name", kv.Name);
                varNode.SetAttribute("type", kv.ValueType.Name);
                varNode.SetAttribute("value", kv.Value);
                // The requires attribute is written only when non-empty; the remaining attributes
                // are written for each variable.
                if (kv.Attributes.Requires != String.Empty)
                    varNode.SetAttribute("requires", kv.Attributes.Requires);

                varNode.SetAttribute("access", kv.Attributes.Access.ToAccessString());
                varNode.SetAttribute("info", kv.Attributes.Info);
                generalNode.AppendChild(varNode);
            }
            grabNodeRoot.AppendChild(generalNode);

            #region ACTIONS
            generalNode = xmlDoc.CreateElement("actions");
            XmlElement xmle = xmlDoc.CreateElement("before");
            // Each action goes on its own indented line; GetValidActions strips those spaces and
            // line breaks again on load, so the text loads back as the same action list.
            xmle.InnerText = "\r\n    ";
            foreach (string s in _actionsBefore)
                xmle.InnerText += "  " + s + "\r\n    ";
            generalNode.AppendChild(xmle);

            xmle = xmlDoc.CreateElement("after");
            xmle.InnerText = "\r\n    ";
            foreach (string s in _actionsAfter)
                xmle.InnerText += "  " + s + "\r\n    ";
            generalNode.AppendChild(xmle);

            grabNodeRoot.AppendChild(generalNode);
            #endregion ACTIONS

            string sep = new string('=', 40);
            generalNode = xmlDoc.CreateElement("components");
            foreach (CydevioComponent kc in Components)
            {
                XmlComment xmlc;
                // A comment of forty '=' signs, the component's name and forty more '=' signs
                // precedes each component element.
                xmlc = xmlDoc.CreateComment(String.Format("{0} {1} {0}", sep, kc.Name));
                generalNode.AppendChild(xmlc);
                generalNode.AppendChild(kc.ToXmlElement(xmlDoc, false));
            }
            grabNodeRoot.AppendChild(generalNode);

            return xmlDoc;
        }

        public EvalResult EvalLocalVariables(GlobalVariables variables)
        {
            // Rebuilt on every call, so working values changed by an earlier run are replaced by
            // the current globals.
            _workingvars = new Dictionary<string, int>();
            foreach (string s in variables.VariablesNames())
            {
                _workingvars.Add(s, variables.Variables(s));
            }


            // Before actions run first so their assignments are visible to every tag in the grab's
            // variables; the first failing action aborts the call.
            EvalResult er = ProcessActions(_actionsBefore, _workingvars);
            if (er.Error != ErrorType.None)
                return er;

            foreach (string name in Variables.Keys)
            {
                CydevioVariable kv = Variables[name];
                // Variables marked DontTouch keep their current Value and are not evaluated.
                if (kv.DontTouch)
                    continue;

                // Evaluation restarts from the template each time, so repeated calls give fresh
                // results instead of working on text already evaluated.
                kv.Value = String.Copy(kv.RuntimeValue);
                string x = kv.Value;
                int pos = x.IndexOf(OPEN_TAG);
                // Each pass takes the first {%, the first %} after it, evaluates the text between
                // and replaces the whole tag with the result; an assignment returns empty text, so
                // its tag vanishes. With n = 3, "Out{% n = n + 1 %}{% =n %}" first becomes "Out{%
                // =n %}" with n = 4, then "Out4". The search restarts from the beginning, so a
                // result that itself contains {% is evaluated again.
                while (pos >= 0)
                {
                    int endtag = x.IndexOf(CLOSE_TAG, pos);
                    // An opening tag with no closing tag after it aborts the whole evaluation with
                    // the variable name and its current text.
                    if (endtag > 0)
                    {
                        string expr = x.Substring(pos + OPEN_TAG.Length, endtag - pos - OPEN_TAG.Length);
                        string result = string.Empty;

                        er = ProcessTag(expr, _workingvars, out result, true);
                        if (er.Error != ErrorType.None)
                            return new EvalResult(ErrorType.Error, kv.FullName + "\n" + er.Messsage);

                        x = x.Remove(pos, endtag - pos + CLOSE_TAG.Length);

                        if (!String.IsNullOrEmpty(result))
                            x = x.Insert(pos, result);

                        kv.Value = x;
                    }
                    else
                        return new EvalResult(ErrorType.Error,
                            String.Format("{0}\n{1}\n{2}", kv.FullName, x, Loc.W("errMsgGrabInvalidExpression")));

                    pos = x.IndexOf(OPEN_TAG);
                }
            }
            return new EvalResult(ErrorType.None, null);
        }

        /// <summary>
        /// Must run after EvalLocalVariables, which creates the working variables used here.
        /// Component values are rewritten in place with no template kept, so once a value's tags
        /// are replaced a later call finds none left in it.
        /// </summary>
        public EvalResult EvalComponents(GlobalVariables variables)
        {
            EvalResult er;
            foreach (CydevioComponent kc in Components)
            {
                // Every component of the grab is marked selected as it is processed.
                kc.Base.IsSelected = true;
                foreach (string varname in kc.Variables.Keys)
                {
                    CydevioVariable kv = kc.GetVariable(varname);
                    string x = kv.Value;
                    int pos = x.IndexOf(OPEN_TAG);
                    while (pos >= 0)
                    {
                        int endtag = x.IndexOf(CLOSE_TAG, pos);
                        if (endtag > 0)
                        {
                            string expr = x.Substring(pos + OPEN_TAG.Length, endtag - pos - OPEN_TAG.Length);
                            string result = string.Empty;

                            // Tags here may read the grab's variables as well as the working
                            // integers, because doLocales is true.
                            er = ProcessTag(expr, _workingvars, out result, true);
                            if (er.Error == ErrorType.Error)
                                return new EvalResult(ErrorType.Error, kv.FullName + "\n" + er.Messsage);

                            x = x.Remove(pos, endtag - pos + CLOSE_TAG.Length);

                            if (!String.IsNullOrEmpty(result))
                                x = x.Insert(pos, result);

                            kv.Value = x;
                        }
                        else
                            return new EvalResult(ErrorType.Error,
                                String.Format("{0}\n{1}\n{2}",
                                    kv.FullName, x, Loc.W("errMsgGrabInvalidExpression")));

                        pos = x.IndexOf(OPEN_TAG);
                    }
                }
            }

            // After actions see every assignment made by tags in the grab's variables and its
            // components.
            er = ProcessActions(_actionsAfter, _workingvars);
            if (er.Error != ErrorType.None)
                return er;

            // Every working variable, changed or not, is handed back through AddVariable.
            foreach (string s in _workingvars.Keys)
            {
                variables.AddVariable(s, _workingvars[s]);
            }

            return new EvalResult(ErrorType.None, null);
        }

        /// <summary>
        /// Tries the tag as an integer equation first; only a TypeMismatch, such as a $ name or a
        /// non-numeric variable, switches to ProcessStringTag, so with col = 2 the tag "=$col"
        /// yields "C". With no left side the value becomes the replacement text; with a left side
        /// the value is stored and the replacement is empty. Numbers can be stored only into
        /// existing working variables, strings only into the Value of existing grab variables.
        /// Failures return as Error with the tag text prepended.
        /// </summary>
        private EvalResult ProcessTag(string tagContent, Dictionary<string, int> globals, out string result, bool doLocales)
        {
            result = String.Empty;
            string leftside = null;
            int calcedValue = 0;
            string str_value = null;
            bool doglobals = true;

            EvalResult er = ProcessEquation(tagContent, globals, out leftside, ref calcedValue, doLocales);
            if (doLocales && er.Error == ErrorType.TypeMismatch)
            {
                er = ProcessStringTag(tagContent, globals, out leftside, out str_value);
                doglobals = false;
            }

            if (er.Error != ErrorType.None)
                return new EvalResult(ErrorType.Error, tagContent + "\n" + er.Messsage);


            if (doglobals)
            {
                if (String.IsNullOrEmpty(leftside))
                {
                    result = calcedValue.ToString();
                }
                else
                {
                    if (!globals.ContainsKey(leftside))
                        return new EvalResult(ErrorType.Error, tagContent + "\n" + Loc.W("errMsgGrabLeftSideError"));
                    else
                        globals[leftside] = Convert.ToInt32(calcedValue);
                }
            }
            else
            {
                if (String.IsNullOrEmpty(leftside))
                {
                    result = str_value;
                }
                else
                {
                    if (!Variables.ContainsKey(leftside))
                        return new EvalResult(ErrorType.Error, tagContent + "\n" + Loc.W("errMsgGrabLeftSideError"));
                    else
                        Variables[leftside].Value = str_value;
                }
            }

            return new EvalResult(ErrorType.None, null);
        }

        private EvalResult ProcessStringTag(string tagContent, Dictionary<string, int> globals, out string leftSide, out string result)
        {
            leftSide = null;
            result = null;

            string rightSide = null;

            if (!GetSides(tagContent, out leftSide, out rightSide)
                || String.IsNullOrEmpty(rightSide))
                return new EvalResult(ErrorType.Error, Loc.W("errMsgGrabInvalidExpression"));

            rightSide = rightSide.Trim();

            string modif = string.Empty;
            // A leading $ or @ is removed before the name lookup and applied afterwards to the
            // value found.
            if (StartsWithModifier(rightSide))
            {
                modif = rightSide.Substring(0, 1);
                rightSide = rightSide.Substring(1);
            }
            
            // Working variables win over grab variables of the same name; a name found in neither
            // returns TypeMismatch, which ProcessTag turns into an error.
            if (globals.ContainsKey(rightSide))
            {
                result = globals[rightSide].ToString();
            }
            else if (Variables.ContainsKey(rightSide))
            {
                CydevioVariable kv = Variables[rightSide];
                // Plain non-enum variables without a Requires attribute give RealValue; the others
                // give their Value text.
                if (kv.Attributes.Requires == String.Empty && !kv.ValueType.IsEnum)
                    result = Variables[rightSide].RealValue;
                else
                    result = Variables[rightSide].Value;
            }
            else
                return new EvalResult(ErrorType.TypeMismatch, Loc.W("errMsgTypeMismatch"));

            // With @, the value found is itself a variable name in the solution, and the result
            // becomes that variable's RealValue.
            if (modif == "@")
            {
                CydevioVariable kv = Solution.GetVariable(result);
                if (kv != null)
                {
                    result = kv.RealValue;
                }
                else
                    return new EvalResult(ErrorType.Error,
                    String.Format(Loc.W("errMsgGrabVariableNotExists"), result));
            }
            else if (modif == "$")
            {
                // With $, the value must parse as an integer and is turned into letters by
                // NumberToChar, so 2 gives "C".
                int i = 0;
                if (int.TryParse(result, out i))
                {
                    result = NumberToChar(i);
                }
                else
                    return new EvalResult(ErrorType.TypeMismatch, Loc.W("errMsgTypeMismatch"));
            }

            return new EvalResult(ErrorType.None, null);
        }

        /// <summary>
        /// Runs action lines in order with doLocales false, so only working variables may appear;
        /// each line must assign to an existing working variable. The first failure stops the run,
        /// leaving earlier assignments in place.
        /// </summary>
        private EvalResult ProcessActions(List<string> actions, Dictionary<string, int> globals)
        {
            foreach (string s in actions)
            {

                string leftSide;
                int result = 0;
                EvalResult er = ProcessEquation(s, globals, out leftSide, ref result, false);
                if (er.Error != ErrorType.None)
                    return new EvalResult(ErrorType.Error, s + "\n" + er.Messsage);

                if (String.IsNullOrEmpty(leftSide) || !globals.ContainsKey(leftSide))
                    return new EvalResult(ErrorType.Error, s + "\n" + Loc.W("errMsgGrabLeftSideError"));

                globals[leftSide] = Convert.ToInt32(result);
            }

            return new EvalResult(ErrorType.None, null);
        }
        
        /// <summary>
        /// Splits the expression at '=', parses the right side with MyMath.Function, binds each
        /// symbol it reports to a value and evaluates; the left side is returned for the caller to
        /// check.
        /// </summary>
        private EvalResult ProcessEquation(string expression, Dictionary<string, int> globals, out string leftSide, ref int result, bool doLocales)
        {
            leftSide = null;
            result = 0;

            string rightSide = null;

            // An expression with no right side, including a bare name without '=', is rejected as
            // invalid.
            if (!GetSides(expression, out leftSide, out rightSide)
                || String.IsNullOrEmpty(rightSide))
                return new EvalResult(ErrorType.Error, Loc.W("errMsgGrabInvalidExpression"));

                MyMath.Function f = new MyMath.Function();
                f.Parse(rightSide);
                f.Infix2Postfix();

                List<MyMath.Symbol> vars = new List<MyMath.Symbol>();

                foreach (MyMath.Symbol msym in f.Variables)
                {
                    // The modifier is removed only for the lookup; the bound symbol keeps the
                    // parsed name with its $ or @, so it matches the token in the function.
                    string name = msym.m_name;
                    string modif = string.Empty;
                    if (StartsWithModifier(name))
                    {
                        modif = name.Substring(0, 1);
                        name = name.Substring(1);
                    }
                    // Working variables are checked first; $ on one of them is a TypeMismatch,
                    // which lets ProcessTag retry the tag as a string.
                    if (globals.ContainsKey(name))
                    {
                        if (modif != "$")
                        {
                            MyMath.Symbol sym = new MyMath.Symbol()
                            {
                                m_name = msym.m_name,
                                m_type = MyMath.SymbolType.Variable,
                                m_value = globals[name]
                            };

                            vars.Add(sym);
                        }
                        else
                            return new EvalResult(ErrorType.TypeMismatch,
                                String.Format(Loc.W("errMsgTypeMismatch"), name));
                    }
                    else if (Variables.ContainsKey(name) & doLocales)
                    {
                        // Reached only with doLocales set; in actions a grab variable name falls
                        // through to the not-exists error below.
                        CydevioVariable kv = Variables[name];
                        if (modif == "@")
                        {
                            // With @, this variable's Value names a solution variable, which must
                            // be numeric, non-enum and without Requires to be bound by its
                            // RealValue.
                            CydevioVariable kv2 = Solution.GetVariable(kv.Value);
                            if (kv2 != null)
                            {
                                if (BravoRix.IsNumeric(kv2.ValueType) &&
                                    kv2.Attributes.Requires == String.Empty
                                    && !kv2.ValueType.IsEnum)
                                {
                                    MyMath.Symbol sym = new MyMath.Symbol()
                                    {
                                        m_name = msym.m_name,
                                        m_type = MyMath.SymbolType.Variable,
                                        m_value = Convert.ToDouble(kv2.RealValue)
                                    };

                                    vars.Add(sym);
                                }
                                else
                                    return new EvalResult(ErrorType.TypeMismatch,
                                        String.Format(Loc.W("errMsgTypeMismatch"), name));
                            }
                            else
                                return new EvalResult(ErrorType.Error,
                                    String.Format(Loc.W("errMsgGrabVariableNotExists"), name));
                        }
                        else if (BravoRix.IsNumeric(kv.ValueType)
                        && kv.Attributes.Requires == String.Empty && !kv.ValueType.IsEnum && modif != "$")
                        {
                            // Without @, the grab variable itself must be numeric, non-enum,
                            // without Requires and not marked $; otherwise TypeMismatch sends the
                            // tag to string handling.
                            MyMath.Symbol sym = new MyMath.Symbol()
                            {
                                m_name = msym.m_name,
                                m_type = MyMath.SymbolType.Variable,
                                m_value = Convert.ToDouble(Variables[name].RealValue)
                            };

                            vars.Add(sym);
                        }
                        else
                            return new EvalResult(ErrorType.TypeMismatch,
                                String.Format(Loc.W("errMsgTypeMismatch"), name));
                    }
                    else
                        return new EvalResult(ErrorType.Error,
                            String.Format(Loc.W("errMsgGrabVariableNotExists"), name));

                }


                // The bound symbols replace the function's variable list before evaluation.
                f.Variables = vars;
                f.EvaluatePostfix();
                // An evaluation error from MyMath is returned with its description appended.
                if (f.Error)
                {
                    return new EvalResult(ErrorType.Error,
                        Loc.W("errMsgGrabInvalidExpression") + "\n" + f.ErrorDescription);
                }
                else
                {
                    result = Convert.ToInt32(f.Result);
                    return new EvalResult(ErrorType.None, null);
                }    
           

        }

        /// <summary>
        /// Exactly one '=' gives both trimmed sides, so "x = y + 1" gives "x" and "y + 1", and "=y"
        /// gives an empty left side and "y". With no '=' the whole text is the left side and the
        /// right stays null; two or more, as in "a==b", return false.
        /// </summary>
        private bool GetSides(string equation, out string leftSide, out string rightSide)
        {
            bool ok = true;
            leftSide = null;
            rightSide = null;
            equation = equation.Trim();

            string[] parts = equation.Split('=');
            if (parts.Length == 2)
            {
                leftSide = parts[0].Trim();
                rightSide = parts[1].Trim();
            }
            else if (parts.Length < 2)
            {
                if (equation.IndexOf('=') == 0)
                    rightSide = parts[0].Trim();
                else
                    leftSide = parts[0].Trim();
            }
            else
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Splits on line feeds, removes every space, trims what is left such as carriage returns
        /// and tabs, and drops empty lines, so "  n = n + 1" followed by a carriage return becomes
        /// "n=n+1".
        /// </summary>
        private List<string> GetValidActions(string actionString)
        {
            List<string> ret = new List<string>();
            if (!String.IsNullOrEmpty(actionString))
            {
                string[] lines = actionString.Split('\n');

                foreach (string a in lines)
                {
                    string tmp = a.Replace(" ", string.Empty).Trim();
                    if (!String.IsNullOrEmpty(tmp))
                        ret.Add(tmp);
                }  
            }
            return ret;
        }

        private bool StartsWithModifier(string text)
        {
            return text.StartsWith("$") || text.StartsWith("@");
        }

        /// <summary>
        /// The last letter is number % 26, and one letter before it comes from number / 26 when
        /// that is 1 to 25, so 0 gives "A", 25 gives "Z" and 27 gives "BB". Larger quotients add a
        /// "Z" for each further division by 26 before that letter. A negative number yields a
        /// negative index and throws.
        /// </summary>
        private static string NumberToChar(int number)
        {
            string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string result = String.Empty;
            int rest = number/letters.Length;
            while (rest >= letters.Length)
            {
                result += letters[letters.Length - 1].ToString();
                rest = rest/letters.Length;
            }

            if(rest > 0)
                result += letters[rest].ToString();

            result += letters[(number % letters.Length)].ToString();
            return result;
        }

        /// <summary>
        /// Path.Combine returns fileName unchanged when it is already a rooted path.
        /// </summary>
        public static string GrabsPathFileName(string fileName)
        {
            return Path.Combine(Glob.GrabsPath, fileName);
        }
    }
}

using ObdeNia.Solution;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace ObdeNia.Solution
{
    public class CydevioSolution 
    {
        /// <summary>
        /// Name also names the saved file: SaveToFile() writes SolutionPath/Name.cydevio, and
        /// ExportAsVersion uses it as the prefix of the versioned file name.
        /// </summary>
        public string Name;
        public string Author;
        public string Description;
        /// <summary>
        /// Directory of the .cydevio file, set by LoadFromFile; LoadLinkedProject resolves linked
        /// project paths relative to it.
        /// </summary>
        public string SolutionPath;
        /// <summary>
        /// The solution's own version, saved as "major.minor" and raised by ExportAsVersion; it is
        /// separate from the generator version on the root element that GetFileVersion reads.
        /// </summary>
        public System.Version Version;    
        public string UniqueIdentifier;

        /// <summary>
        /// Default size for levels whose saved entry has no width or height; GlobalsFromXmlElement
        /// replaces absent or non-positive values with Glob.DefaultCanvasSize.
        /// </summary>
        public Size CanvasSize { get; set; }


        /// <summary>
        /// DateTime ticks (100-nanosecond units), 0 when never set; SaveProjectFile stamps
        /// LastSaveDateTime just before writing.
        /// </summary>
        public long LastSaveDateTime;
        public long LastExportDateTime;

        /// <summary>
        /// Set by the editing methods, cleared after a successful SaveProjectFile and at the end of
        /// LoadProjectFile.
        /// </summary>
        public bool IsChanged;

        public ConnectionDetails ConnectionDetails;
        public System.Collections.Generic.List<CydevioLevel> Levels;
        public System.Collections.Generic.List<string> Favorites;
        /// <summary>
        /// Must be non-null when saving, since GlobalsToXmlElement reads its name, and when
        /// stepping with the Next and Previous level methods.
        /// </summary>
        public CydevioLevel ActiveLevel;
        /// <summary>
        /// Chosen by SetActiveBus and SetActiveBranch; the getters below treat a provider with a
        /// null Component as no active bus or branch.
        /// </summary>
        public CydevioBusProvider ActiveBus;
        public CydevioBranchProvider ActiveBranch;
        /// <summary>
        /// Empty for the main solution; for a linked project it is the linking component's _Name
        /// plus a colon, such as "Boiler:", which prefixes the names it contributes and is matched
        /// by GetComponentByName.
        /// </summary>
        public string NamePreposition;


        /// <summary>
        /// Solutions loaded from linked-project components; ReloadLinkedProjects rebuilds the list
        /// and closes the entries it drops, and Close closes all of them.
        /// </summary>
        public List<CydevioSolution> linkedProjects;

        /// <summary>
        /// Set only on linked projects, recording the file each came from so a later reload can
        /// reuse an unchanged one.
        /// </summary>
        private System.IO.FileInfo SolutionFileInfo;

        public CydevioSolution()
        {
            this.LastSaveDateTime = 0;
            this.LastExportDateTime = 0;
            this.IsChanged = false;

            this.NamePreposition = "";
            this.linkedProjects = new List<CydevioSolution>();

            this.Name = Loc.W("txtNoname");
            this.Levels = new System.Collections.Generic.List<CydevioLevel>();
            this.Favorites = new System.Collections.Generic.List<string>();
            this.Version = new System.Version(0, 0);
            this.ActiveLevel = null;
            this.ActiveBus = null;
            this.ActiveBranch = null;
            CanvasSize = Glob.DefaultCanvasSize;
            this.ConnectionDetails = new ConnectionDetails(ConnectionStatus.Ok, null);
            this.UniqueIdentifier = "0000000000";
            ImageLibrary.Instance.Init();
            ColorLibrary.Instance.Init();
            GlobalVariables.Instance.Init();
            // Each instance gets a fresh temporary directory ending in a separator, so later paths
            // are formed by plain concatenation, as in SolutionTempPath + "project.xml".
            this.SolutionTempPath = TempFileSystem.NewProjectDirectory() + System.IO.Path.DirectorySeparatorChar;
            // Images are read from and saved to this folder inside the temporary directory, so
            // SaveToFile zips them together with project.xml.
            ImageLibrary.Instance.Folder = System.IO.Path.Combine(this.SolutionTempPath, Glob.ProjectImageDir); 
        }

        /// <summary>
        /// Fixed at construction and freed by Close; after Close it still names the freed
        /// directory.
        /// </summary>
        public string SolutionTempPath { get; private set; } 

        /// <summary>
        /// Returns the largest level Id, or -1 when there are no levels; for Ids 0, 3 and 1 it
        /// returns 3.
        /// </summary>
        public int GetMaxLevelID()
        {
            int maxid = -1;
            foreach (CydevioLevel lev in Levels)
            {
                if (lev.Id >= maxid) maxid = lev.Id;
            }
            return maxid;
        }


        /// <summary>
        /// Stores a new level constructed from kl, not kl itself, so later changes must go through
        /// the stored instance; LoadProjectFile reaches it via ActiveLevel for that reason.
        /// </summary>
        public void AddLevel(CydevioLevel kl)
        {
            Levels.Add(new CydevioLevel(kl));
            IsChanged = true;
        }

        /// <summary>
        /// The level-wide RemoveComponent removes only the selected, deletable components and
        /// clears references to them elsewhere before the level itself is dropped.
        /// SetActiveLevel("") then activates the last remaining level, unless some level is named
        /// with an empty string.
        /// </summary>
        public void RemoveActiveLevel()
        {
            RemoveComponent(ActiveLevel, true, null);
            Levels.Remove(ActiveLevel);
            SetActiveLevel("");
            IsChanged = true;
        }

        /// <summary>
        /// The first level with the given name becomes active; if none matches, the loop ends on
        /// the last level, so that one is active. With no levels, ActiveLevel keeps its earlier
        /// value, and RebuildAnimations is called on it.
        /// </summary>
        public void SetActiveLevel(string lname)
        {
            foreach (CydevioLevel lv in Levels)
            {
                ActiveLevel = lv;
                if (lv.Name == lname) break;
            }
            ActiveLevel.RebuildAnimations();
        }

        public bool LevelExists(string name)
        {
            return LevelExists(name, -1);
        }

        /// <summary>
        /// Names are compared exactly, so case matters; excludeid skips the level with that Id, so
        /// a level does not clash with its own name, and -1 excludes nothing unless a level has
        /// that Id.
        /// </summary>
        public bool LevelExists(string name, int excludeid)
        {
            bool exists = false;
            foreach (CydevioLevel lv in Levels)
            {
                if ((lv.Name == name) && (lv.Id != excludeid))
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }


        /// <summary>
        /// The condition reduces to withInvisible or IsVisible. Names are sorted with the default
        /// string comparer, and NextLevel and PreviousLevel step through this sorted order, not
        /// through the order of Levels.
        /// </summary>
        public List<string> ListLevelsNames(bool withInvisible)
        {
            List<string> lst = new List<string>();
            foreach (CydevioLevel lv in Levels)
                if ((withInvisible) || (!withInvisible && lv.IsVisible)) lst.Add(lv.Name);

            lst.Sort();
            return lst;
        }

        /// <summary>
        /// Only the reference changes; kl is not added to Levels.
        /// </summary>
        public void UpdateActiveLevel(CydevioLevel kl)
        {
            ActiveLevel = kl;
            IsChanged = true;
        }

        /// <summary>
        /// When no level has the name, a new level with Parent set is returned instead of null. It
        /// is not added to Levels, so callers cannot detect a miss by a null check.
        /// </summary>
        public CydevioLevel GetLevelByName(string lname)
        {
            foreach (CydevioLevel lv in Levels)
            {
                if (lv.Name == lname) return lv;
            }
            var lev = new CydevioLevel();
            lev.Parent=this;
            return lev;
        }

        /// <summary>
        /// Wraps around in name order: with names A, B and C and C active, idx is 2 and A is
        /// chosen. If the active level is not in the list, for example because it is hidden and
        /// withInvisible is false, idx is -1 and the first name is chosen.
        /// </summary>
        public void NextLevel(bool withInvisible)
        {
            List<string> lnames = ListLevelsNames(withInvisible);
            if (lnames.Count > 0)
            {
                int idx = lnames.IndexOf(ActiveLevel.Name);
                if (idx < lnames.Count - 1) SetActiveLevel(lnames[idx+1]);
                else if (idx == lnames.Count - 1) SetActiveLevel(lnames[0]);
            }
        }

        /// <summary>
        /// Steps like NextLevel but only returns the name; an empty string comes back when no level
        /// qualifies.
        /// </summary>
        public string NextLevelName(bool withInvisible)
        {
            List<string> lnames = ListLevelsNames(withInvisible);
            if (lnames.Count > 0)
            {
                int idx = lnames.IndexOf(ActiveLevel.Name);
                if (idx < lnames.Count - 1) return lnames[idx+1];
                else if (idx == lnames.Count - 1) return lnames[0];
            }
            return string.Empty;            
        }


        /// <summary>
        /// There is no count check here: an empty list, or an active level absent from it, gives
        /// idx -1 and nothing changes. From the first name it wraps to the last, so with A active
        /// among A, B and C it selects C.
        /// </summary>
        public void PreviousLevel(bool withInvisible)
        {
            List<string> lnames = ListLevelsNames(withInvisible);
            int idx = lnames.IndexOf(ActiveLevel.Name);
            if (idx > 0) SetActiveLevel(lnames[idx - 1]);
            else if (idx == 0) SetActiveLevel(lnames[lnames.Count - 1]);
        }

        /// <summary>
        /// Mirrors PreviousLevel; returns an empty string when the active level's name is not in
        /// the list.
        /// </summary>
        public string PreviousLevelName(bool withInvisible)
        {
            List<string> lnames = ListLevelsNames(withInvisible);
            int idx = lnames.IndexOf(ActiveLevel.Name);
            if (idx > 0) return lnames[idx - 1];
            else if (idx == 0) return lnames[lnames.Count - 1];
            else return "";
        }

        /// <summary>
        /// Scans device components in level order and remembers each variable that provides
        /// something and has the type name "bus"; the scan stops once a variable's full name equals
        /// bname. The result is the last bus provider seen up to that point. With D1.b1 and D2.b2
        /// and bname "D2.b2" it picks D2.b2, and with a name found nowhere it picks the last bus
        /// provider in the whole solution.
        /// </summary>
        public void SetActiveBus(string bname)
        {
            bool finished = false;
            // A fresh provider replaces the old one before scanning, so an earlier choice never
            // survives a call.
            ActiveBus = new CydevioBusProvider();
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (kc.Properties.Class == ComponentClass.Device)
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var vr = kc.GetVariable(key);
                            if ((vr.Attributes.Provides != "") && (vr.ValueType.Name == "bus"))
                            {
                                ActiveBus.Component = kc;
                                ActiveBus.VariableName = vr.Name;
                            }
                            // The match check runs after the assignment, so the matching variable
                            // itself is taken when it is a bus provider.
                            if (vr.FullName == bname)
                            {
                                finished = true;
                                break;
                            }
                        }
                        if (finished) break;
                    }
                }
                if (finished) break;
            }
        }
        
        /// <summary>
        /// Gives "Component.Variable", the form that SetActiveBus compares against and
        /// GlobalsToXmlElement saves.
        /// </summary>
        public string GetActiveBusFullName()
        {
            if (ActiveBus != null && ActiveBus.Component != null)
                return ActiveBus.Component.Name + "." + ActiveBus.VariableName;
            return string.Empty;
        }

        /// <summary>
        /// Looks the variable up again by name on the stored component, so the result reflects that
        /// variable's current Provides value.
        /// </summary>
        public string GetActiveBusType()
        {
            if (ActiveBus != null && ActiveBus.Component != null)
            {
                var res = this.ActiveBus.Component.GetVariable(ActiveBus.VariableName);
                return res.Attributes.Provides;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Same scan as SetActiveBus, but for variables whose type name is "branch". The last
        /// branch provider seen before the match, or in the whole solution when nothing matches,
        /// becomes active.
        /// </summary>
        public void SetActiveBranch(string bname)
        {
            bool finished = false;
            ActiveBranch = new CydevioBranchProvider();
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (kc.Properties.Class == ComponentClass.Device)
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var vr = kc.GetVariable(key);
                            if ((vr.Attributes.Provides != "") && (vr.ValueType.Name == "branch"))
                            {
                                ActiveBranch.Component = kc;
                                ActiveBranch.VariableName = vr.Name;
                            }
                            if (vr.FullName == bname)
                            {
                                finished = true;
                                break;
                            }
                        }
                        if (finished) break;
                    }
                }
                if (finished) break;
            }
        }

        public string GetActiveBranchFullName()
        {
            if (ActiveBranch != null && ActiveBranch.Component != null)
                return ActiveBranch.Component.Name + "." + ActiveBranch.VariableName;
            return string.Empty;
        }

        public string GetActiveBranchType()
        {
            if (ActiveBranch != null && ActiveBranch.Component != null)
            {
                var res = this.ActiveBranch.Component.GetVariable(ActiveBranch.VariableName);
                return res.Attributes.Provides;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Collects the full names of variables on device and room components whose base type
        /// equals basetype and whose access passes AccessRights.EvalRuntimeRights against access;
        /// the list is sorted.
        /// </summary>
        public System.Collections.Generic.List<string> ListBaseTypeDriverVariables(string basetype, AccessRights access)
        {
            System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if ((kc.Properties.Class == ComponentClass.Device) || (kc.Properties.Class == ComponentClass.Room))
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var vr = kc.GetVariable(key);
                            if (vr.ValueType.BaseType == basetype && AccessRights.EvalRuntimeRights(vr.Attributes.Access, access)) lst.Add(vr.FullName);
                        }
                    }
                }
            }
            lst.Sort();
            return lst;
        }

        /// <summary>
        /// Returns variable objects rather than names, in scan order and unsorted. Only device
        /// variables with a non-empty Provides and an exact type-name match are included.
        /// </summary>
        public System.Collections.Generic.List<CydevioVariable> ListTypeProviders(string typename)
        {
            System.Collections.Generic.List<CydevioVariable> lst = new System.Collections.Generic.List<CydevioVariable>();
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (kc.Properties.Class == ComponentClass.Device)
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var vr = kc.GetVariable(key);
                            if (vr.Attributes.Provides != "" && vr.ValueType.Name == typename) lst.Add(vr);
                        }
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Every component class except widgets is included. Provides must equal provid exactly,
        /// and the type may match by name or by base type, so a variable with a different type name
        /// but the same base type is also listed. Sorted full names are returned.
        /// </summary>
        public List<string> ListAllProviders(string provid, BravoRix rtype)
        {
            List<string> lst = new List<string>();
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (kc.Properties.Class != ComponentClass.Widget)
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var kk = kc.GetVariable(key);
                            if (kk.Attributes.Provides == provid && (kk.ValueType.Name == rtype.Name || kk.ValueType.BaseType == rtype.BaseType)) lst.Add(kk.FullName);
                        }
                    }
                }
            }
            lst.Sort();
            return lst;
        }

        /// <summary>
        /// Collects every variable whose Value equals provname ("Component.Variable") and totals
        /// the provider's condition values with those of its consumers. For example, a provider
        /// condition "load" of 10 and consumers with "load" 2.5 and 3 give a result condition of
        /// 15.5. Conditions that a consumer has but the provider lacks are ignored.
        /// </summary>
        public System.Collections.Generic.List<CydevioVariable> ListProvidersHangs(string provname, CydevioComponent replaceComp, out System.Collections.Generic.Dictionary<string, CydevioCondition> resultConditions)
        {
            System.Collections.Generic.List<CydevioVariable> lst = new System.Collections.Generic.List<CydevioVariable>();
            resultConditions = new System.Collections.Generic.Dictionary<string, CydevioCondition>();
            bool hasTestComp = true;
            // names[1] is read below, so provname must contain a point. When no component has the
            // name names[0], an empty list and an empty dictionary come back.
            string[] names = ToolFunc.SplitByPoint(provname);
            CydevioComponent kmc = GetComponentByName(names[0]);
            if (kmc != null)
            {
                CydevioVariable kv = kmc.GetVariable(names[1]);
                Dictionary<string, double> MainCond = new Dictionary<string, double>();
                if (kv.Attributes.HasConditions)
                {
                    foreach (string key in kv.Conditions.Keys)
                    {
                        CydevioCondition kc = kv.Conditions[key];
                        // Starting totals come from the provider's own condition values, parsed
                        // with Glob.NumberFormat; an unparsable value throws FormatException.
                        double firstCond = double.Parse(kmc.GetConditionValue(kv.Name, key), Glob.NumberFormat);
                        MainCond.Add(key, firstCond);
                    }
                }

                foreach (CydevioLevel lv in Levels)
                {
                    foreach (CydevioComponent kc in lv.Components)
                    {
                        // replaceComp takes the place of the existing component with the same dtID
                        // and FileName, so its variables and condition values are counted instead
                        // of that component's.
                        if (replaceComp != null && kc.Base.dtID == replaceComp.Base.dtID && kc.Base.FileName == replaceComp.Base.FileName)
                        {
                            EvalConditionForComponent(provname, lst, MainCond, replaceComp);
                            hasTestComp = false;
                        }
                        else
                        {
                            EvalConditionForComponent(provname, lst, MainCond, kc);
                        }

                    }
                }

                // When no existing component matched, replaceComp is evaluated as an extra
                // component.
                if (replaceComp != null & hasTestComp) EvalConditionForComponent(provname, lst, MainCond, replaceComp);

                foreach (string key in MainCond.Keys)
                {
                    // Totals are narrowed to float before being written back as condition strings
                    // with ToString.
                    float val = (float)MainCond[key];
                    CydevioCondition kc = new CydevioCondition(key, val.ToString());
                    resultConditions.Add(key, kc);
                }

            }

            return lst;
        }

        /// <summary>
        /// Refreshes widget display values. Each widget variable of base type "variable" holds a
        /// "Component.Variable" reference in Value; GetVariable resolves it and the result is
        /// formatted into RuntimeValue. Only the "_Variable" entry uses the widget's
        /// "_ValueFormat", and unresolved references leave RuntimeValue unchanged. A reference
        /// containing a colon makes GetVariable reload linked projects.
        /// </summary>
        public void SetVisualisationValues()
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (kc.Properties.Class == ComponentClass.Widget)
                    {
                        foreach (string key in kc.Variables.Keys)
                        {
                            var vr = kc.GetVariable(key);
                            if (vr.ValueType.BaseType == "variable")
                            {
                                var res = GetVariable(vr.Value);
                                if (res != null)
                                {
                                    var fm = kc.GetVariable("_ValueFormat");
                                    RuntimeValueFormater rvf = new RuntimeValueFormater(res);
                                    if (fm != null && vr.Name == "_Variable") rvf.Format = fm.Value; 
                                    vr.RuntimeValue = rvf.GetValue();
                                }
                            }
                        }
                    }
                }
            }        
        }


        /// <summary>
        /// Adds kc's variables whose Value is provname to retlist and adds their condition values
        /// into MainCond in place, but only for keys already present; values are parsed with
        /// float.Parse and Glob.NumberFormat.
        /// </summary>
        private void EvalConditionForComponent(string provname, List<CydevioVariable> retlist, Dictionary<string, double> MainCond, CydevioComponent kc)
        {
            foreach (string key in kc.Variables.Keys)
            {
                var var = kc.GetVariable(key);
                if (var.Value == provname)
                {
                    retlist.Add(var);
                    if (var.Conditions != null)
                    {
                        foreach (string cn in var.Conditions.Keys)
                        {
                            CydevioCondition kcn = var.Conditions[cn];
                            if (MainCond.ContainsKey(cn))
                            {
                                double cl = MainCond[cn];
                                cl += float.Parse(kc.GetConditionValue(var.Name, cn), Glob.NumberFormat);
                                MainCond[cn]=cl;
                            }
                        }
                    }
                }
            }        
        }


        /// <summary>
        /// Vrátí seznam jmen komponent, které odpovídají podmínce.
        /// Respektuje projekty sloučené jako příspěvkové.
        /// </summary>
        /// <param name="predicate">podmínka dotazu</param>
        public List<string> GetComponentsNames(Func<CydevioComponent, bool> predicate)
        {
            // Linked projects are queried with the same predicate and their names are prefixed:
            // "Pump_1" from a project with the preposition "Boiler:" becomes "Boiler:Pump_1",
            // which GetComponentByName resolves back.
            Func<CydevioSolution, List<string>> getComponentsNames0 =
                sol => sol.Levels.SelectMany(l => l.Components).Where(c => predicate(c)).Select(c => c.Name).ToList();

            // Linked projects are reloaded on every call, so the result follows the current
            // linked-project components.
            ReloadLinkedProjects();

            return getComponentsNames0(this).Concat(
                linkedProjects.SelectMany(sln2 => getComponentsNames0(sln2).Select(r => sln2.NamePreposition + r))).ToList();
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when the component is in no level.
        /// </summary>
        public CydevioLevel GetComponentLevel(CydevioComponent component)
        {
            return Levels.First(l => l.Components.Contains(component));
        }

        /// <summary>
        /// A name with a colon is split into preposition and component name: "Boiler:Pump_1"
        /// selects the linked project whose NamePreposition is "Boiler:" and returns its "Pump_1".
        /// Such lookups reload linked projects each time and return null when no linked project has
        /// that preposition. Names without a colon search only this solution and return the first
        /// match in level order.
        /// </summary>
        public CydevioComponent GetComponentByName(string cname)
        {
            var thisProj = this;

            if (cname.Contains(":"))
            {
                ReloadLinkedProjects();

                var names = ToolFunc.SplitByColon(cname);
                thisProj = linkedProjects.FirstOrDefault(s => s.NamePreposition == names[0] + ":");
                if (thisProj == null) return null;
                cname = names[1];
            }
            foreach (CydevioLevel lv in thisProj.Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                    if (kc.Name == cname)
                        return kc;
            }
            return null;
        }

        /// <summary>
        /// Hands back, through comp, the first component that CydevioComponent.CompareComponents
        /// treats as equal to copy; comp is left untouched when there is none.
        /// </summary>
        public bool GetComponentByCopy(CydevioComponent copy, ref CydevioComponent comp)
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                    if (CydevioComponent.CompareComponents(kc, copy))
                    {
                        comp = kc;
                        return true;
                    } 
                        
            }
            return false;
        }

        /// <summary>
        /// Resolves "Component.Variable" and returns null when the component is not found, lacks
        /// the variable, or the variable's varSelectSatisfy flag is false.
        /// </summary>
        public CydevioVariable GetVariable(string vname)
        {
            string[] spl = ToolFunc.SplitByPoint(vname);
            CydevioComponent kc = GetComponentByName(spl[0]);
            if (kc != null && kc.ContainsVariable(spl[1]) && kc.Variables[spl[1]].varSelectSatisfy)
                return kc.GetVariable(spl[1]);
            else return null;
        }

        /// <summary>
        /// Clears the selection of every component, selects those named cmpname and switches
        /// ActiveLevel to the level holding a match. SetActiveLevel, with its animation rebuild,
        /// runs only when the level actually changes.
        /// </summary>
        public void SelectComponent(string cmpname)
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    kc.Base.IsSelected = false;
                    if (kc.Name == cmpname)
                    {
                        kc.Base.IsSelected = true;
                        if (ActiveLevel != lv) SetActiveLevel(lv.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Also clears all selections. Any role other than User sees every component; a User sees
        /// what the "_Visible" variable says, or, without it, only widget and external components.
        /// </summary>
        public void SetViewable(AccessRole role)
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    kc.Base.IsSelected = false;
                    if (role != AccessRole.User) kc.Base.IsViewable = true;
                    else
                    {
                        if (kc.ContainsVariable("_Visible")) kc.Base.IsViewable = ToolFunc.StringToBool(kc.GetVariable("_Visible").Value);
                        else kc.Base.IsViewable = kc.Properties.Class == ComponentClass.Widget || kc.Properties.Class == ComponentClass.External;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one more than the highest dtID among components whose FileName equals the
        /// lowercased fname, so dtIDs 1 and 4 give 5, and no match gives 1.
        /// </summary>
        public int GetFreeDtID(string fname)
        {
            int freeID = 0;
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                    if (kc.Base.FileName == fname.ToLower())
                        if (kc.Base.dtID >= freeID) freeID = kc.Base.dtID;
            }
            return freeID + 1;
        }

        /// <summary>
        /// GetIndexFromName supplies a numeric index and a prefix, and -1, meaning no index, is
        /// treated as 0. A free name is returned unchanged. Otherwise the index is raised until
        /// prefix + "_" + index names no component, so with prefix "Lamp" and index 0 it tries
        /// "Lamp_1", then "Lamp_2", and so on.
        /// </summary>
        public String GetFreeName(string name)
        {
            string prefix = string.Empty;
            string freename = name;

            int id = ToolFunc.GetIndexFromName(freename, out prefix);
            if (id == -1) id = 0;
            while (GetComponentByName(freename) != null) { id++; freename = prefix + "_" + id; }
            return freename;
        }

        /// <summary>
        /// Removes the selected, deletable components of kl in one batch after the loop, because
        /// kl.Components is being enumerated. Returns false if any selected component could not be
        /// deleted. When the owner of the active bus or branch is removed, SetActiveBus("") or
        /// SetActiveBranch("") chooses the provider again from the remaining components.
        /// </summary>
        public bool RemoveComponent(CydevioLevel kl, bool cleanDependencies, List<CydevioVariable> variableList)
        {
            List<CydevioComponent> remList = new List<CydevioComponent>();
            bool allDeleted = true;
            bool activeBusDeleted = false;
            bool activeBranchDeleted = false;
            foreach (CydevioComponent kc in kl.Components)
            {
                if (kc.Base.IsSelected && kc.Base.IsDeletable)
                {
                    // Dependencies are cleaned before removal, so references to the component's
                    // name are cleared on all levels.
                    if (cleanDependencies) CleanComponentDependencies(kc, variableList);
                    remList.Add(kc);
                    if (ActiveBus != null && kc == ActiveBus.Component) activeBusDeleted = true;
                    if (ActiveBranch != null && kc == ActiveBranch.Component) activeBranchDeleted = true;
                }
                else if (kc.Base.IsSelected && !kc.Base.IsDeletable) allDeleted = false;
            }
            kl.RemoveComponent(remList);
            if (activeBusDeleted) SetActiveBus("");
            if (activeBranchDeleted) SetActiveBranch("");
            IsChanged = true;
            return allDeleted;
        }

        /// <summary>
        /// The condition parses as CompareComponents &amp;&amp; (IsDeletable | forceDelete), so
        /// forceDelete removes a matching component even when it is not deletable. Only the first
        /// match is taken: the inner loop breaks, and the outer loop stops after the level where
        /// something was removed.
        /// </summary>
        public bool RemoveComponent(CydevioComponent component, bool cleanDependecies, bool forceDelete, List<CydevioVariable> variableList)
        {
            bool resActB = false;
            bool resActBranch = false;
            bool allDeleted = true;
            List<CydevioComponent> remList = new List<CydevioComponent>();

            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    if (CydevioComponent.CompareComponents(kc, component) && kc.Base.IsDeletable | forceDelete)
                    {
                        if (cleanDependecies) CleanComponentDependencies(kc, variableList);
                        if (ActiveBus != null && kc == ActiveBus.Component) resActB = true;
                        if (ActiveBranch != null && kc == ActiveBranch.Component) resActBranch = true;
                        allDeleted = false;
                        remList.Add(kc);
                        break;
                    }
                }
                // Removal happens after the inner loop, outside its enumeration; for levels
                // without a match the list is empty.
                lv.RemoveComponent(remList);
                if (remList.Count > 0) break;
            }
            if (resActB) SetActiveBus("");
            if (resActBranch) SetActiveBranch("");
            IsChanged = true;
            return allDeleted;
        }

        /// <summary>
        /// Rotates each selected component of kl; the solution is marked changed even when nothing
        /// is selected.
        /// </summary>
        public void RotateComponent(CydevioLevel kl)
        {
            foreach (CydevioComponent kc in kl.Components)
                if (kc.Base.IsSelected) kc.Rotate();
            IsChanged = true;
        }


        /// <summary>
        /// Mirrors each selected component of kl; like RotateComponent, it marks the solution
        /// changed even when nothing is selected.
        /// </summary>
        public void MirrorComponent(CydevioLevel kl)
        {
            foreach (CydevioComponent kc in kl.Components)
                if (kc.Base.IsSelected) kc.Mirror();
            IsChanged = true;
        }

        /// <summary>
        /// Examines every variable that requires something or references a variable, and clears
        /// those whose value names gkc. Each affected variable is added to variablesList, when one
        /// is given, before its value is emptied, and its component is marked inconsistent.
        /// </summary>
        public void CleanComponentDependencies(CydevioComponent gkc, List<CydevioVariable> variablesList)
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    foreach (string key in kc.Variables.Keys)
                    {
                        var var = kc.GetVariable(key);
                        if ((var.Attributes.Requires != "" || var.ValueType.BaseType == "variable") && var.ContainsComponentName(gkc.Name))
                        {
                            if (variablesList != null) variablesList.Add(new CydevioVariable(var, kc));
                            var.Value = "";
                            kc.Base.IsConsistent = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Uses the same filter as CleanComponentDependencies but renames references from oldname
        /// to newname through the variable's own SolveNameDependencies instead of clearing them.
        /// </summary>
        public void SolveNameDependencies(string oldname, string newname)
        {
            foreach (CydevioLevel lv in Levels)
            {
                foreach (CydevioComponent kc in lv.Components)
                {
                    foreach (string key in kc.Variables.Keys)
                    {
                        var var = kc.GetVariable(key);
                        if ((var.Attributes.Requires != "" || var.ValueType.BaseType == "variable") && var.ContainsComponentName(oldname))
                        {
                            var.SolveNameDependencies(oldname, newname);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Favorites hold full variable names that ListFavoritesProviders resolves with
        /// GetVariable; a name already present is not added again.
        /// </summary>
        public void AddFavorite(string name)
        {
            if (!Favorites.Contains(name)) Favorites.Add(name);
        }

        public void RemoteFavorite(string name)
        {
            if (Favorites.Contains(name)) Favorites.Remove(name);
        }

        public bool IsInFavorites(string name)
        {
            return Favorites.Contains(name);
        }

        /// <summary>
        /// Writes each favorite as a variable element with a name attribute, the shape that
        /// FavoritesFromXml reads back.
        /// </summary>
        private XmlElement FavoritesToXml(XmlDocument doc)
        {
            XmlElement res = doc.CreateElement("favorites");
            foreach (string fav in Favorites)
            {
                XmlElement fr = doc.CreateElement("variable");
                fr.SetAttribute("name", fav);
                res.AppendChild(fr);
            }
            return res;
        }

        /// <summary>
        /// The list is replaced only when the element has children, so an empty favorites element
        /// keeps the current entries. Each child must carry a name attribute; otherwise reading
        /// InnerText throws NullReferenceException.
        /// </summary>
        private void FavoritesFromXml(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                Favorites.Clear();
                foreach (XmlNode nd in node.ChildNodes)
                {
                    string fname = nd.Attributes["name"].InnerText;
                    AddFavorite(fname);
                }
            }
        }

        /// <summary>
        /// Unlike ListAllProviders, the type must match by name, not by base type. Favorites that
        /// no longer resolve are skipped, and the results are sorted.
        /// </summary>
        public string[] ListFavoritesProviders(string provid, BravoRix rtype)
        {
            List<string> lst = new List<string>();
            foreach (string fv in Favorites)
            {
                CydevioVariable kv = GetVariable(fv);
                if (kv != null && kv.Attributes.Provides == provid && kv.ValueType.Name == rtype.Name)
                {
                    lst.Add(kv.FullName);
                }
            }
            lst.Sort();
            return lst.ToArray();
        }

        /// <summary>
        /// Writes the globals as property elements with name and value attributes, which
        /// GlobalsFromXmlElement finds by XPath. The workspace element needs a non-null
        /// ActiveLevel, and the active branch and bus are written only when they have a component.
        /// Colors, favorites and global variables follow, and SaveProjectFile appends the levels
        /// afterwards.
        /// </summary>
        private void GlobalsToXmlElement(XmlDocument doc,XmlNode rootNode)
        {
            XmlElement el = doc.CreateElement("globals");
            XmlElement xe = doc.CreateElement("property");
            xe.SetAttribute("name", "name"); xe.SetAttribute("value", Name);
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "author"); xe.SetAttribute("value", Author);
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "description"); xe.SetAttribute("value", Description);
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "identifier"); xe.SetAttribute("value", UniqueIdentifier);
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "width"); xe.SetAttribute("value", CanvasSize.Width.ToString());
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "height"); xe.SetAttribute("value", CanvasSize.Height.ToString());
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "last-save-date-time"); 
            xe.SetAttribute("value", this.LastSaveDateTime.ToString());
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            xe.SetAttribute("name", "last-export-date-time");
            xe.SetAttribute("value", this.LastExportDateTime.ToString());
            el.AppendChild(xe);
            xe = doc.CreateElement("property");
            // ToString(2) writes only major and minor, such as "3.5", which the Version
            // constructor reads back.
            xe.SetAttribute("name", "version"); xe.SetAttribute("value", Version.ToString(2));
            el.AppendChild(xe);

            rootNode.AppendChild(el);

            el = doc.CreateElement("workspace");
            xe = doc.CreateElement("property"); xe.SetAttribute("name", "active-level"); xe.SetAttribute("value", ActiveLevel.Name);
            el.AppendChild(xe);
            if (ActiveBranch != null && ActiveBranch.Component!=null)
            {
                xe = doc.CreateElement("property"); xe.SetAttribute("name", "active-branch");
                xe.SetAttribute("value", ActiveBranch.Component.Name + "." + ActiveBranch.VariableName);
                el.AppendChild(xe);
            }
            if (ActiveBus != null && ActiveBus.Component != null)
            {
                xe = doc.CreateElement("property"); xe.SetAttribute("name", "active-bus");
                xe.SetAttribute("value", ActiveBus.Component.Name + "." + ActiveBus.VariableName);
                el.AppendChild(xe);
            }
            rootNode.AppendChild(el);
            rootNode.AppendChild(ColorLibrary.Instance.ToXmlElement(doc));
            rootNode.AppendChild(FavoritesToXml(doc));
            rootNode.AppendChild(GlobalVariables.Instance.ToXmlElement(doc));
        }

        /// <summary>
        /// Saves to SolutionPath/Name.cydevio, so both must be set before calling.
        /// </summary>
        public bool SaveToFile()
        {
            return SaveToFile(Path.Combine(SolutionPath, Name + ".cydevio"));
        }

        /// <summary>
        /// The major version is incremented and the file is written under a versioned name. Version
        /// 2.5 of "Plant" becomes 3.5, saved as "Plant-003.cydevio". The version is raised even if
        /// the save fails.
        /// </summary>
        public bool ExportAsVersion()
        {
            Version = new Version(Version.Major + 1, Version.Minor);
            string name = string.Format("{0}-{1:000}{2}", Name, Version.Major, ".cydevio");
            return SaveToFile(Path.Combine(SolutionPath, name));
        }

        /// <summary>
        /// An existing file is first copied to fname + ".backup", overwriting any older backup.
        /// project.xml is then written into the temporary directory, and the whole directory,
        /// images included, is zipped to fname. An exception from the backup, the XML building or
        /// the zipping yields false instead of propagating, and ImageLibrary's change flag is reset
        /// only on success.
        /// </summary>
        public bool SaveToFile(string fname)
        {
            bool result = false;

            try
            {
                if (File.Exists(fname)) File.Copy(fname, fname + ".backup", true);
                if (SaveProjectFile())
                {
                    ToolFunc.CreateZipFile(fname, SolutionTempPath);
                    ImageLibrary.Instance.IsChanged = false;
                    result = true;
                }
                else result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// LastSaveDateTime is stamped before serializing, so the written file carries this save's
        /// time. The root's system and generator version attributes are what GetFileVersion checks.
        /// IsChanged is cleared only after doc.Save succeeds, and exceptions thrown before doc.Save
        /// reach the catch in SaveToFile.
        /// </summary>
        private bool SaveProjectFile()
        {
            string fname = SolutionTempPath +  "project.xml";
            this.LastSaveDateTime = DateTime.Now.Ticks;
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xdeclaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xdeclaration, doc.DocumentElement);
            XmlElement root = doc.CreateElement("solution");
            root.SetAttribute("system", Glob.SystemName);
            root.SetAttribute("major-version",Glob.GeneratorVersionMajor.ToString());
            root.SetAttribute("minor-version",Glob.GeneratorVersionMinor.ToString());
            root.SetAttribute("version",Glob.GeneratorVersion);
            doc.AppendChild(root);

            GlobalsToXmlElement(doc, root);

            foreach (CydevioLevel kl in Levels) root.AppendChild(kl.ToXmlElement(doc));
            
            try
            {
                doc.Save(fname);
            }
            catch
            {
                return false;
            }
            IsChanged = false;
            return true;
        }

        /// <summary>
        /// The file is unzipped into a temporary directory of its own, freed afterwards; no
        /// solution is made, so the open project's libraries stay. Both "name" and "description"
        /// properties must exist, otherwise First throws.
        /// </summary>
        public static void FillNameAndDescription(string fname, out string name, out string description)
        {
            string tempPath = TempFileSystem.NewProjectDirectory() + System.IO.Path.DirectorySeparatorChar;
            ToolFunc.UnZipFile(fname, tempPath);
            XDocument doc = XDocument.Load(tempPath + "project.xml");
            XElement xg = doc.Root.Element("globals");
            name = xg.Elements("property").First(e => e.Attribute("name").Value == "name").Attribute("value").Value;
            description = xg.Elements("property").First(e => e.Attribute("name").Value == "description").Attribute("value").Value;
            TempFileSystem.FreeProjectDirectory(tempPath);
        }


        /// <summary>
        /// Unzipping must come before LoadImages, because the image folder set in the constructor
        /// lies inside SolutionTempPath. SolutionPath is taken from the file's directory so that
        /// linked projects resolve relative to it, and forappend is passed on to component
        /// construction.
        /// </summary>
        public void LoadFromFile(string fname, bool forappend, bool skipImages = false)
        {
            ToolFunc.UnZipFile(fname, SolutionTempPath);
            SolutionPath = Path.GetDirectoryName(fname);

            ImageLibrary.Instance.LoadImages();

            LoadProjectFile(forappend);
        }

        private void LoadProjectFile(bool forappend)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A null XmlResolver stops XmlDocument from resolving external DTDs and entities while
            // loading.
            doc.XmlResolver = null;
            doc.Load(SolutionTempPath + "project.xml");
            // Levels is replaced, not cleared, before reading. Globals are read first, so
            // CanvasSize is known by the time level sizes default to it.
            Levels = new System.Collections.Generic.List<CydevioLevel>();
            System.Xml.XmlNodeList nlist = doc.GetElementsByTagName("globals");
            if (nlist.Count > 0) GlobalsFromXmlElement(nlist[0]);
            nlist = doc.GetElementsByTagName("colors");
            if (nlist.Count > 0) ColorLibrary.Instance.FromXmlElement(nlist.Item(0));
            nlist = doc.GetElementsByTagName("favorites");
            if (nlist.Count > 0) FavoritesFromXml(nlist.Item(0));
            nlist = doc.GetElementsByTagName("variables");
            if (nlist.Count > 0) GlobalVariables.Instance.FromXmlNode(nlist.Item(0),false);
            nlist = doc.GetElementsByTagName("level");
            foreach (System.Xml.XmlNode node in nlist)
            {
                string lname = ToolFunc.GetNodeAttribute(node, "name");
                // Level ids are parsed with Convert.ToInt16, so a value outside -32768..32767
                // throws OverflowException and aborts loading.
                int lid = System.Convert.ToInt16(ToolFunc.GetNodeAttribute(node, "id"));
                bool lvis = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "visible"));
                // Attributes that are absent fall back: bgcolor to Glob.LevelColor, wallpaper to
                // null, and width and height to the canvas size just read from the globals.
                System.Drawing.Color lcol = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "bgcolor", ColorLibrary.ColorToColorString(Glob.LevelColor)));
                string lwp = ToolFunc.GetNodeAttribute(node, "wallpaper", (string)null);
                int lwidt = System.Convert.ToInt32(ToolFunc.GetNodeAttribute(node, "width", CanvasSize.Width.ToString()));
                int lheig = System.Convert.ToInt32(ToolFunc.GetNodeAttribute(node, "height", CanvasSize.Height.ToString()));
                CydevioLevel lv = new CydevioLevel(lname, lvis, lid);
                lv.Parent = this;
                lv.BgColor = lcol;
                lv.Wallpaper = lwp;
                lv.Size = new System.Drawing.Size(lwidt, lheig);

                // AddLevel stores a new instance, so the level is made active by name and
                // components are added to ActiveLevel, the stored instance, rather than to lv.
                AddLevel(lv);
                SetActiveLevel(lv.Name);
                if (node.HasChildNodes)
                {
                    XmlNodeList lcomp = node.SelectNodes("component");
                    foreach (XmlNode nx in lcomp)
                        ActiveLevel.AddComponent(new CydevioComponent(nx, !forappend));
                }
            }
            // The workspace is read last because SetActiveBus and SetActiveBranch scan the
            // components loaded above.
            nlist = doc.GetElementsByTagName("workspace");
            if (nlist.Count > 0) WorkspaceFromXmlElement(nlist[0]);
            // AddLevel set IsChanged, so it is reset here to mark the freshly loaded solution as
            // unchanged.
            IsChanged = false;
        }

        /// <summary>
        /// A width or height that is empty, non-numeric or not positive falls back to
        /// Glob.DefaultCanvasSize; for example, "0" gives the default width.
        /// </summary>
        private void GlobalsFromXmlElement(System.Xml.XmlNode node)
        {
            XmlNode xn = node.SelectSingleNode("property[@name='name']");
            Name = ToolFunc.GetNodeAttribute(xn, "value");
            xn = node.SelectSingleNode("property[@name='author']");
            Author = ToolFunc.GetNodeAttribute(xn, "value");
            xn = node.SelectSingleNode("property[@name='description']");
            Description = ToolFunc.GetNodeAttribute(xn, "value");
            xn = node.SelectSingleNode("property[@name='identifier']");
            UniqueIdentifier = ToolFunc.GetNodeAttribute(xn, "value");
            
            xn = node.SelectSingleNode("property[@name='width']");
            string sw = ToolFunc.GetNodeAttribute(xn, "value");
            int w = -1;
            if (!int.TryParse(sw, out w) || w <= 0)
                w = Glob.DefaultCanvasSize.Width;

            xn = node.SelectSingleNode("property[@name='height']");
            string sh = ToolFunc.GetNodeAttribute(xn, "value");
            int h = -1;
            if (!int.TryParse(sh, out h) || h <= 0)
                h = Glob.DefaultCanvasSize.Height;

            CanvasSize = new Size(w, h);

            xn = node.SelectSingleNode("property[@name='last-save-date-time']");
            string ss = ToolFunc.GetNodeAttribute(xn, "value");
            // Empty timestamps become 0; any other non-numeric text makes Convert.ToInt64 throw.
            if (ss == string.Empty) ss = "0";
            this.LastSaveDateTime = System.Convert.ToInt64(ss);
            xn = node.SelectSingleNode("property[@name='last-export-date-time']");
            string se = ToolFunc.GetNodeAttribute(xn, "value");
            if (se == string.Empty) se = "0";
            this.LastExportDateTime = System.Convert.ToInt64(se);

            xn = node.SelectSingleNode("property[@name='version']");
            string sn = ToolFunc.GetNodeAttribute(xn, "value");
            // An empty version becomes "0.0". The Version constructor needs at least major and
            // minor, so a lone "3" throws ArgumentException.
            if (sn == string.Empty) sn = "0.0";
            Version = new System.Version(sn);
        }

        /// <summary>
        /// The active bus and branch are chosen by the same scans as SetActiveBus and
        /// SetActiveBranch, so a saved name that no longer exists selects the last provider found.
        /// An unknown active-level name leaves the last level active.
        /// </summary>
        private void WorkspaceFromXmlElement(System.Xml.XmlNode node)
        {
            XmlNode xn = node.SelectSingleNode("property[@name='active-level']");
            SetActiveLevel(ToolFunc.GetNodeAttribute(xn, "value"));
            xn = node.SelectSingleNode("property[@name='active-bus']");
            string busname = ToolFunc.GetNodeAttribute(xn, "value");
            SetActiveBus(busname);
            xn = node.SelectSingleNode("property[@name='active-branch']");
            string branchname = ToolFunc.GetNodeAttribute(xn, "value");
            SetActiveBranch(branchname);
        }

        /// <summary>
        /// Closes the linked projects and frees the temporary directory together with the extracted
        /// images, then empties the levels and the name.
        /// </summary>
        public void Close()
        {
            ClearLinkedProjects();
            TempFileSystem.FreeProjectDirectory(SolutionTempPath);
            Levels.Clear();
            Name = "";
        }


        /// <summary>
        /// Extracts only project.xml into the shared Glob.SystemTempPath and reads the generator
        /// version from the root element. It returns true only when the system attribute equals
        /// Glob.SystemName; an exception from extraction, loading or an absent attribute lands in
        /// the catch and yields false.
        /// </summary>
        public static bool GetFileVersion(string fname, out int majorversion, out int minorversion)
        {
            bool result = false;
            majorversion = 0;
            minorversion = 0;
            try
            {
                ToolFunc.UnZipFile(fname, Glob.SystemTempPath, "project.xml");
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(Glob.SystemTempPath + "project.xml");
                System.Xml.XmlNodeList nlist = doc.GetElementsByTagName("solution");
                System.Xml.XmlNode root = nlist.Item(0);
                if (root.Attributes["system"].InnerText == Glob.SystemName)
                {
                    majorversion = System.Convert.ToInt16(root.Attributes["major-version"].InnerText);
                    minorversion = System.Convert.ToInt16(root.Attributes["minor-version"].InnerText);
                    result = true;
                }
            }
            catch
            {
                return false;
            }
            return result;
        }

        public void ReloadLinkedProjects()
        {          
                // The wait cursor is shown while the linked project files load and is reset once
                // the list has been replaced.
                Cursor.Current = Cursors.WaitCursor;
                // LoadLinkedProject takes reused projects out of linkedProjects, so the rest are
                // closed after the query has run. Only components built from
                // web_linkedProject.xml are considered, matched case-insensitively. Projects that
                // fail to load are dropped.
                var linkedSln = (from kl in Levels
                                from kc in kl.Components
                                where kc.Base.FileName.ToLower() == "web_linkedProject.xml".ToLower()
                                select LoadLinkedProject(kc) into s where s != null select s).ToList();

                ClearLinkedProjects();

                linkedProjects = linkedSln;
                Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Closes each linked project, freeing its temporary directory. The list itself is not
        /// emptied here; ReloadLinkedProjects replaces it.
        /// </summary>
        private void ClearLinkedProjects()
        {
            linkedProjects.ForEach(s => s.Close());
        }

        /// <summary>
        /// The component's "Project" variable holds a path relative to SolutionPath, and "_Name"
        /// becomes the prefix of the loaded project's component names.
        /// </summary>
        private CydevioSolution LoadLinkedProject(CydevioComponent c)
        {
            string name = c.Variables["_Name"].Value;
            string pathexcel = c.Variables["Project"].Value;
            string rootpath = SolutionPath;

            var solFile = Path.GetFullPath(rootpath + Path.DirectorySeparatorChar + pathexcel);

            try
            {
                if (!System.IO.File.Exists(solFile))
                {
                    MessageBox.Show(string.Format("Project file does not exist!{0}{1}", Environment.NewLine, solFile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                var fi = new System.IO.FileInfo(solFile);

                // An already loaded project is reused when its file has the same full path, last
                // write time and length. It is taken out of linkedProjects so that
                // ClearLinkedProjects does not close it.
                var prevuploaded = linkedProjects.FirstOrDefault(s => s.SolutionFileInfo.FullName == fi.FullName
                    && s.SolutionFileInfo.LastWriteTimeUtc == fi.LastWriteTimeUtc
                    && s.SolutionFileInfo.Length == fi.Length);
                if (prevuploaded != null) {
                    linkedProjects.Remove(prevuploaded);
                    return prevuploaded; 
                }

                // The new solution gets its own temporary directory. SolutionFileInfo is recorded
                // so the next reload can compare against it.
                var sln = new CydevioSolution();
                sln.SolutionFileInfo = fi;

                sln.LoadFromFile(solFile, false, true);
                sln.NamePreposition = name + ":";
                return sln;
            }
            catch (Exception ex)
            {
                // Load errors are shown in a message box, as a nonexistent file is, and the
                // project is left out by returning null.
                MessageBox.Show("Cant't load project " + solFile + "! Exception message:" + Environment.NewLine + "-----------------" + Environment.NewLine + ex + Environment.NewLine + "-----------------", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;

            }
        }
    }
}

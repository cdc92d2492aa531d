/*
 * Turns a loaded solution of levels, components and variables into build output in three passes,
 * each started by a static entry point that wraps the solution in a fresh compiler instance.
 * Compile checks variable dependencies, duplicate device addresses per bus and duplicate room
 * numbers, and stops at the first failure. GiveAddress fills in free bus, branch and device
 * addresses and keeps preset ones. ExportBinary lays out RAM and EEPROM and copies those addresses
 * into variables tagged with environment names. It then writes data.xml, listings, history
 * scripts, the packed flash image and an HTML report, and reports progress and capacity warnings
 * through the writeMessage callback.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.Xml.XPath;

using ObdeNia.Solution;
using ObdeNia;
using ObdeNia.Calendar;

#endregion Using directives

namespace ObdeNia.Compiler
{
    /// <summary>
    /// Every public entry point is static and builds its own instance, so the private steps share
    /// only the Solution property. The addresses and consistency flags they write onto components
    /// and variables stay in place after the call returns.
    /// </summary>
    public class CydevioCompiler
    {
        #region Private properties

        /// <summary>
        /// Set once by each entry point right after construction. Every private method reads
        /// levels, components and variables through it, and several write addresses back into them,
        /// so the caller's solution object carries the results.
        /// </summary>
        CydevioSolution Solution { get; set; }

        #endregion Private properties

		#region Public functions

        /// <summary>
        /// Reapplies preset addresses for branches, buses and devices without allocating anything.
        /// Bus and branch providers end up holding their DefBusAddress and DefBranchAddress values.
        /// Each device address is first set to -1 and then restored from a non-empty _Address
        /// variable, so only components without a preset are left unaddressed.
        /// </summary>
        public static void ResetAddress(CydevioSolution sol)
        {
			CydevioCompiler compiler = new CydevioCompiler();
            compiler.Solution = sol;

            // Runs in the order branch, bus, device; the three steps touch separate fields, so
            // each one is independent of the others.
            compiler.GivePresetBranchAddress(true);
            compiler.GivePresetBusAddress(true);
            compiler.GivePresetAddress(true);
        }

        public static bool Compile(CydevioSolution sol, Action<CompilerMessage> writeMessage)
        {
			CydevioCompiler compiler = new CydevioCompiler();
            compiler.Solution = sol;

            // The && chain short-circuits, so a later check runs only when every earlier one
            // passed, and only the first problem is reported. GivePresetAddress(false) returns
            // true on every path; it sits here to copy each component's _Address value into
            // Base.Address before ValidateAddress compares addresses on each bus.
            return
                compiler.ValidateDependecies(writeMessage) &&
                compiler.GivePresetAddress(false) &&
                compiler.ValidateAddress(writeMessage) &&
                compiler.ValidateRoomNumbers(writeMessage);
        }

        /// <summary>
        /// Allocates in a fixed order, buses, then branches, then devices on each bus, and posts a
        /// notice after each step. Each allocator starts by reapplying presets, so repeated calls
        /// keep addresses chosen by the user and refill only unset ones. The method returns true on
        /// its only path; any exception thrown by an allocator propagates to the caller.
        /// </summary>
        public static bool GiveAddress(CydevioSolution sol, Action<CompilerMessage> writeMessage)
        {
			CydevioCompiler compiler = new CydevioCompiler();
            compiler.Solution = sol;
            // Bus numbers come first; device numbering below groups components by bus provider
            // name, not by bus number.
            compiler.AddressBuses();

            writeMessage( new CompilerMessage(Loc.W("cemBusesAddressedOK")) { Type = CMType.Notice  });

            compiler.AddressBranches();

            writeMessage(new CompilerMessage(Loc.W("cemBranchesAddressedOK")) { Type = CMType.Notice });

            compiler.AddressDeviceComponents();

            writeMessage(new CompilerMessage(Loc.W("cemComponentsAddressedOK")) { Type = CMType.Notice });

            return true;
        }

        /// <summary>
        /// Export pipeline in which order matters. SetRamAndEepromAddressing must run before
        /// SetEnvironmentVariables, which copies the freshly computed RAM and EEPROM addresses into
        /// tagged variables, and both must precede GenerateStructures, which reads those variables
        /// while serializing. Capacity overruns only raise warnings while the files are written.
        /// The call then returns false if BuildResult.FitAll is false or no identifier is set, and
        /// otherwise hands the result of WebMaker.GenerateWeb back.
        /// </summary>
        public static bool ExportBinary(CydevioSolution sol, Action<CompilerMessage> writeMessage)
        {
			CydevioCompiler compiler = new CydevioCompiler();
            compiler.Solution = sol;

            var buildResult = new BuildResult();

            // Passed by ref so this step, and GenerateStructures later, can fill in the fit flags
            // and usage percentages that are reported and checked below.
            compiler.SetRamAndEepromAddressing(ref buildResult);

            writeMessage(new CompilerMessage(Loc.W("cemRamAndEepromAddressingOK")) { Type = CMType.Notice });

            // A component that needs $ENV_CLASS_UID but has no positive class UID makes this
            // return false, which ends the export before any output file is generated.
            if (!compiler.SetEnvironmentVariables(writeMessage)) return false;

            // Running out of RAM is only a warning at this point. The build continues so every
            // listing is still written, and the FitAll check below decides the result.
            if (!buildResult.FitInRam) writeMessage(new CompilerMessage(Loc.W("cemOutOfRam")) { Type = CMType.Warning });

            // Writes data.xml, the listings, the history files and struct.bcr. It also sets the
            // flash fit flag, the flash percentage and the identifier flag that are read below.
            compiler.GenerateStructures(ref buildResult);

            writeMessage(new CompilerMessage(Loc.W("cemBinaryStructureOK")) { Type = CMType.Notice });

            if (!buildResult.FitInFlash) writeMessage(new CompilerMessage(Loc.W("cemOutOfFlash")) { Type = CMType.Warning });
            if (!buildResult.FitInEeprom) writeMessage(new CompilerMessage(Loc.W("cemOutOfEeprom")) { Type = CMType.Warning });

            writeMessage(new CompilerMessage(Loc.W("cemServerFilesOK")) { Type = CMType.Notice });

            // The report is generated even when memory limits were exceeded, so its content can be
            // inspected on a failed build.
            compiler.GenerateDocumentation();

            writeMessage(new CompilerMessage(Loc.W("cemDocumentationOK")) { Type = CMType.Notice });

            // The three figures are integer percentages of each capacity. When a capacity variable
            // is absent the capacity defaults to int.MaxValue, so the figure for a small layout
            // comes out as 0.
            writeMessage(new CompilerMessage(string.Format(Loc.W("cemMemoryUsage"), buildResult.RamUsed, buildResult.FlashUsed, buildResult.EepromUsed)) { Type = CMType.Notice });

            // Reached only after every file has been written, so a build that does not fit still
            // leaves its output and report on disk.
            if (!buildResult.FitAll)
            {
                writeMessage(new CompilerMessage(Loc.W("cemBuildProblems")));
                return false;
            }

            // A missing identifier also returns false and skips web generation, although the
            // structure files are already written.
            if (!buildResult.HasIdentifierSet)
            {
                writeMessage(new CompilerMessage(Loc.W("cemNoIdentifierSet")) { Type = CMType.Warning });
                return false;
            }

            // Web output is produced last, only when memory fits and an identifier is set; its
            // result becomes the export result.
            if (!WebMaker.GenerateWeb(sol, writeMessage)) return false;

            return true;
        }

        #endregion Public functions

        #region Private functions

        /// <summary>
        /// Reads a numeric setting for the whole solution. The first component, in level order,
        /// that contains the named variable supplies its RealValue, which is parsed as a double
        /// with Glob.NumberFormat and truncated toward zero by the cast, so "4096.9" gives 4096. If
        /// no component has the variable, defaultVal is returned; a value that is present but not
        /// numeric throws from double.Parse.
        /// </summary>
        private int GetSystemVariable(string name, int defaultVal = 0)
        {
            return Solution.Levels
                .SelectMany(l => l.Components)
                .Where(c => c.ContainsVariable(name))
                .Select(c => c.GetVariable(name).RealValue)
                .Select(rv => (int)double.Parse(rv, NumberStyles.Any, Glob.NumberFormat))
                .FirstOrDefault(defaultVal);
        }

        /// <summary>
        /// String counterpart of GetSystemVariable. It returns the first non-null RealValue among
        /// components holding the variable, in level order, or the empty string when there is none;
        /// a null value is skipped in favour of a later component.
        /// </summary>
        private string GetSystemVariableStr(string name)
        {
            return Solution.Levels
                .SelectMany(l => l.Components)
                .Where(c => c.ContainsVariable(name))
                .Select(c => c.GetVariable(name).RealValue)
                .Where(rv => rv != null)
                .FirstOrDefault("");
        }

        /// <summary>
        /// Collects the components attached to a bus provider given as "component.variable". A
        /// component qualifies when one of its bus-typed variables has a Requires attribute and a
        /// value equal to provname; a component with several such variables is added once per
        /// variable. The providing component itself is appended when its provider variable is
        /// marked BaseBus, so it takes part in address checks and numbering on its own bus.
        /// </summary>
        private List<CydevioComponent> ListComponentsOnBus(string provname)
        {
            List<CydevioComponent> components = new List<CydevioComponent>();

            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (string varnString in comp.Variables.Keys)
                    {
                        CydevioVariable var = comp.GetVariable(varnString);

                        if (var.Attributes.Requires != "" && var.ValueType.Name == "bus" && var.Value == provname) components.Add(comp);
                    }
                }
            }
            // The provider name is split at the point into component and variable. An unknown
            // component name is replaced by a new CydevioComponent rather than null before the
            // variable lookup.
            string[] names = ToolFunc.SplitByPoint(provname);
            CydevioComponent prov = Solution.GetComponentByName(names[0]) ?? new CydevioComponent();
            CydevioVariable provVar = prov.GetVariable(names[1]);

            // Membership through BaseBus means the provider's own Base.Address occupies a number
            // on the bus, both in ValidateAddress and in AddressDeviceComponents.
            if (provVar.Attributes.BaseBus) components.Add(prov);
            
            return components;
        }

        /// <summary>
        /// Returns a count, not a flag. ValidateAddress uses &gt; 1 because the component under
        /// test is itself in the list, and AddressDeviceComponents uses &gt; 0 to test whether a
        /// candidate number is free.
        /// </summary>
        private int AddressInListExists(List<CydevioComponent> Acomponents, int Address)
        {
            int ret = 0;
            foreach (CydevioComponent component in Acomponents)
            {
                if (component.Base.Address == Address) ret++;
            }

            return ret;
        }

        /// <summary>
        /// True when any bus provider variable of the given provided type already holds address
        /// num. AddressBuses uses it to skip numbers taken by presets or by earlier assignments of
        /// the same type.
        /// </summary>
        private bool BusAddressExists(string busname, int num)
        {
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (string varnString in comp.Variables.Keys)
                    {
                        CydevioVariable var = comp.GetVariable(varnString);

                        if (var.Attributes.Provides == busname && var.ValueType.Name == "bus" && var.Attributes.BusAddress == num) return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Branch counterpart of BusAddressExists: true when any branch provider of the given
        /// provided type already holds num.
        /// </summary>
        private bool BranchAddressExists(string provname, int num)
        {
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (string varnString in comp.Variables.Keys)
                    {
                        CydevioVariable var = comp.GetVariable(varnString);

                        if (var.ValueType.Name == "branch" && var.Attributes.Provides == provname && var.Attributes.BranchAddress == num) return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for a room component other than ignoreRoom whose _RoomNumber text equals the
        /// decimal text of roomNumber, and reports the first match through conflictRoom. The
        /// comparison is on strings, so a stored "07" does not match 7.
        /// </summary>
        private bool RoomNumberExists(int roomNumber, string ignoreRoom, ref string conflictRoom)
        {
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    if (comp.Properties.Class == ComponentClass.Room)
                    {
                        CydevioVariable var = comp.GetVariable("_RoomNumber");

                        if (var != null && ignoreRoom != comp.Name)
                        {
                            // RealValue is compared as text, so the parse done by the caller only
                            // has to succeed for the current room.
                            if (roomNumber.ToString() == var.RealValue)
                            {
                                conflictRoom = comp.Name;
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks every variable that ProjectantWrite allows to be set, level by level and
        /// component by component, and stops at the first problem. It reports the problem with the
        /// variable's full name and level, marks the owning component inconsistent and returns
        /// false. Components fully checked before the failure are marked consistent, and later ones
        /// keep their previous flag. On success a notice is posted.
        /// </summary>
        private bool ValidateDependecies(Action<CompilerMessage> writeMessage)
        {
            Action<CydevioVariable, CydevioLevel, string> writeMessage2 = (kv, l, msg) =>
            {
                writeMessage(new CompilerMessage(msg) { Component = kv.FullName, Level = l.Name });
            };


            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (CydevioVariable kv in comp.Variables.Values)
                    {
                        // Variables not writable through ProjectantWrite are skipped entirely, so
                        // none of the checks below apply to them.
                        if (!kv.Attributes.Access.ProjectantWrite) continue;

                        string val = kv.Value;

                        // For enum types the stored value is mapped through BravoRix.GetEnumValue
                        // before the number, string and image checks below. The provider, colour
                        // and variable checks still use the raw kv.Value.
                        if (kv.ValueType.IsEnum) val = BravoRix.GetEnumValue(kv.ValueType, val);

                        // The next three checks apply only to consumers, meaning variables with
                        // Requires set. The provider reference must be non-empty, must resolve to
                        // a solution variable and must share its base type. The order matters
                        // because the type comparison dereferences the lookup result, which the
                        // second check has already proven non-null.
                        if (kv.Attributes.Requires != string.Empty && kv.Value == string.Empty)
                        {
                            writeMessage2(kv, level, Loc.W("cemMissingProvider"));

                            comp.Base.IsConsistent = false;
                            return false;
                        }
                        if (kv.Attributes.Requires != string.Empty && Solution.GetVariable(kv.Value) == null)
                        {
                            writeMessage2(kv, level, Loc.W("cemProviderNotExists") + ": " + kv.Value);

                            comp.Base.IsConsistent = false;
                            return false;
                        }

                        if (kv.Attributes.Requires != string.Empty && kv.ValueType.BaseType != Solution.GetVariable(kv.Value).ValueType.BaseType)
                        {                                                      
                            writeMessage2(kv, level, "Problém typů: " + kv.FullName + " (" + kv.ValueType.BaseType + "), " + kv.Value + " (" + Solution.GetVariable(kv.Value).ValueType.BaseType + ")");

                            comp.Base.IsConsistent = false;
                            return false;
                        }

                        // For consumers with conditions, collects the providers the value hangs on
                        // together with their current condition values. If any condition key
                        // listed by the consumer has a current value that parses as a negative
                        // number, the provider is treated as exceeded. Example: a current
                        // condition value of "-2" makes cond true, so every provider in prov gets
                        // the message and its parent component is marked inconsistent.
                        if (kv.Attributes.Requires != string.Empty && kv.Attributes.HasConditions)
                        {
                            Dictionary<string, CydevioCondition> curconds;
                            List<CydevioVariable> prov = Solution.ListProvidersHangs(kv.Value, comp, out curconds);

                            float aux;
                            bool cond = kv.Conditions.Any(p => curconds.ContainsKey(p.Key) && curconds[p.Key] != null && float.TryParse(curconds[p.Key].Value, NumberStyles.Number, Glob.NumberFormat, out aux) && aux < 0f);

                            if (cond)
                            {
                                prov.ForEach(h => writeMessage2(h, level, Loc.W("errMsgProviderExceeded") + ": " + kv.Value));
                                prov.ForEach(h => h.Parent.Base.IsConsistent = false);
                                return false;
                            }
                        }

                        // Format checks by type. Numeric types without a provider go through
                        // CheckNumberType, string and keystring base types go through
                        // CheckStringType, and image or font types only have to be non-empty. The
                        // checker returns its message in val2, and the report prefixes it to the
                        // raw value.
                        if (BravoRix.IsNumeric(kv.ValueType) && kv.Attributes.Requires == string.Empty)
                        {
                            string val2;
                            if (!BravoRix.CheckNumberType(val, kv.ValueType, true, out val2))
                            {
                                writeMessage2(kv, level, val2 + ": " + kv.Value);

                                comp.Base.IsConsistent = false;
                                return false;
                            }
                        }
                        else if (kv.ValueType.BaseType == "string" || kv.ValueType.BaseType == "keystring")
                        {
                            string val2;
                            if (!BravoRix.CheckStringType(val, kv.ValueType, out val2))
                            {
                                writeMessage2(kv, level, val2 + ": " + kv.Value);

                                comp.Base.IsConsistent = false;
                                return false;
                            }
                        }
                        else if (kv.ValueType.Name == "image" || kv.ValueType.Name == "font")
                        {
                            if (val.Length == 0)
                            {
                                writeMessage2(kv, level, Loc.W("errMsgMustBeSet"));

                                comp.Base.IsConsistent = false;
                                return false;
                            }
                        }

                        //colors:
                        if (kv.ValueType.Name == "color")
                        {
                            // A colour value must be known to the shared ColorLibrary instance;
                            // this check runs in addition to the type checks above.
                            if (!ColorLibrary.Instance.IsValidColor(kv.Value))
                            {
                                writeMessage2(kv, level, Loc.W("cemColorNotExists") + ": " + kv.Value);

                                comp.Base.IsConsistent = false;
                                return false;
                            }
                        }

                        // Driver and room components need a value for every Bin-flagged variable
                        // that is not a string, because the Write...Structure methods serialize
                        // Bin variables into the flash image; an empty string fails here.
                        if ((comp.Properties.Class == ComponentClass.Driver || comp.Properties.Class == ComponentClass.Room) && kv.Attributes.Bin && kv.ValueType.BaseType != "string" && kv.Value == "")
                        {
                            writeMessage2(kv, level, Loc.W("cemMissingValue"));

                            comp.Base.IsConsistent = false;
                            return false;
                        }

                        //variables:
                        if (kv.ValueType.BaseType == "variable" && kv.Value != string.Empty)
                        {
                            // A variable-reference value must name an existing solution variable
                            // when it is set; an empty value passes.
                            CydevioVariable src = Solution.GetVariable(kv.Value);
                            if (src == null)
                            {
                                writeMessage2(kv, level, Loc.W("cemProviderNotExists") + ": " + kv.Value);
                                comp.Base.IsConsistent = false;
                                return false;
                            }                                                                       
                        }
                        
                    }
                    // Reached only when every variable of this component passed all checks.
                    comp.Base.IsConsistent = true;
                }
            }
            
            writeMessage(new CompilerMessage(Loc.W("cemDependenciesOK")) { Type = CMType.Notice });

            return true;
        }

        /// <summary>
        /// For each bus provider, gathers the components on that bus and fails on the first
        /// component whose non-negative address appears more than once in that group. Negative
        /// addresses mean unassigned and are ignored. The same address on two different buses is
        /// allowed.
        /// </summary>
        private bool ValidateAddress(Action<CompilerMessage> writeMessage)
        {
            List<CydevioVariable> buskbs = Solution.ListTypeProviders("bus");

            foreach (CydevioVariable kvbus in buskbs)
            {
                List<CydevioComponent> groupComponents = ListComponentsOnBus(kvbus.FullName);

                foreach (CydevioComponent comp in groupComponents)
                {
                    // The component is itself in groupComponents, so a count above one means
                    // another member holds the same address.
                    if (comp.Base.Address >= 0 && AddressInListExists(groupComponents, comp.Base.Address) > 1)
                    {
                        writeMessage(new CompilerMessage(Loc.W("cemSameAddressOnBus")) { Component = comp.Name });
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks every room's _RoomNumber against all other rooms and fails at the first clash,
        /// naming the other room in the message. A clashing pair would be found from either room,
        /// but only the first one encountered is reported.
        /// </summary>
        private bool ValidateRoomNumbers(Action<CompilerMessage> writeMessage)
        {
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    if (comp.Properties.Class == ComponentClass.Room)
                    {
                        CydevioVariable var = comp.GetVariable("_RoomNumber");

                        if (var != null)
                        {
                            // A room number that is not an integer makes int.Parse throw here.
                            int roomNumber = int.Parse(var.RealValue, Glob.NumberFormat);

                            string conflictRoom = string.Empty;
                            if (RoomNumberExists(roomNumber, comp.Name, ref conflictRoom))
                            {
                                writeMessage(new CompilerMessage(string.Format(Loc.W("cemRoomNumberAlreadyExists"), conflictRoom)) { Component = comp.Name });
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Assigns addresses to bus providers that have none, counting separately for each provided
        /// bus type. The counter for a type starts at 0 on first sight and moves up one for each
        /// later unaddressed provider of that type, then skips any number already held. Example: P1
        /// unset, P2 preset 0, P3 unset gives P1 the number 1 (0 is held by P2); P2 is left alone;
        /// P3 moves the counter to 2 and takes it.
        /// </summary>
        private void AddressBuses()
        {
            // Presets are restored first so numbers chosen by the user are held by their providers
            // before free numbers are searched.
            GivePresetBusAddress(false);

            Dictionary<string, int> busnums = new Dictionary<string, int>();

            List<CydevioVariable> buskbs = Solution.ListTypeProviders("bus");

            foreach (CydevioVariable kv in buskbs)
            {
                CydevioComponent comp = kv.Parent;

                // A preset provider never moves the counter; only unaddressed providers after the
                // first of their type do.
                if (busnums.ContainsKey(kv.Attributes.Provides))
                {
                    if (kv.Attributes.BusAddress < 0)
                    {
                        int num = busnums[kv.Attributes.Provides];
                        busnums[kv.Attributes.Provides] = ++num;
                    }
                }
                else busnums.Add(kv.Attributes.Provides, 0);


                // The while loop tests every provider of the type, presets included, so an
                // assigned number never collides with one already present.
                if (kv.Attributes.BusAddress < 0)
                {
                    while (BusAddressExists(kv.Attributes.Provides, busnums[kv.Attributes.Provides])) busnums[kv.Attributes.Provides]++;
                    kv.Attributes.BusAddress = busnums[kv.Attributes.Provides];
                }
            }
        }

        /// <summary>
        /// Assigns branch addresses per branch type. Each type's counter starts at 0, and for every
        /// provider the lowest number at or above the counter that no provider of the type holds is
        /// found. That number is stored, and kept as the new counter, only when the provider has no
        /// preset. Example: P1 preset 0, P2 and P3 unset: P1's search stops at 1 but changes
        /// nothing, P2 gets 1, and P3 starts at 1, finds it held and gets 2.
        /// </summary>
        private void AddressBranches()
        {
            GivePresetBranchAddress(false);

            List<CydevioVariable> brancheskbs = Solution.ListTypeProviders("branch");
            string[] branches = ListBranchNames(brancheskbs);
            Dictionary<string, int> branchnums = new Dictionary<string, int>();

            foreach (string branch in branches)
            {
                branchnums.Add(branch, 0);
            }

            foreach (CydevioVariable kv in brancheskbs)
            {
                string branch = kv.Attributes.Provides;
                // Every provided name is a key here because ListBranchNames built the keys from
                // the same provider list.
                int num = branchnums[branch];

                while (BranchAddressExists(branch, num)) num++;

                CydevioComponent comp = kv.Parent;

                // Providers with a preset are skipped, but the search above still ran for them
                // without advancing the counter.
                if (kv.Attributes.BranchAddress < 0)
                {
                    branchnums[branch] = num;
                    kv.Attributes.BranchAddress = num;
                }
            }
        }

        /// <summary>
        /// Distinct provided branch type names, in the order they first appear.
        /// </summary>
        private string[] ListBranchNames(List<CydevioVariable> branches)
        {
            List<string> names = new List<string>();

            foreach (CydevioVariable kv in branches)
            {
                string provname = kv.Attributes.Provides;
                if (!names.Contains(provname)) names.Add(provname);
            }

            return names.ToArray();
        }

        /// <summary>
        /// Numbers devices on each bus starting at 1. A Device component without an address gets
        /// the lowest number not used by any member of that bus group, including the bus provider
        /// itself when it is BaseBus. Example: members holding 1, -1, 3, -1 give the first unset
        /// device 2 and the second 4. Members that are not devices keep their addresses and only
        /// block numbers.
        /// </summary>
        private void AddressDeviceComponents()
        {
            // Presets first, so reserved addresses count as taken during the search.
            GivePresetAddress(false);

            List<CydevioVariable> buskbs = Solution.ListTypeProviders("bus");

            foreach (CydevioVariable kvbus in buskbs)
            {
                List<CydevioComponent> groupComponents = ListComponentsOnBus(kvbus.FullName);

                int num = 1;

                foreach (CydevioComponent comp in groupComponents)
                {
                    // The counter is not reset between devices on the same bus; because numbers
                    // only grow, the lower ones it skips are already taken.
                    if (comp.Properties.Class == ComponentClass.Device && comp.Base.Address < 0)
                    {
                        while (AddressInListExists(groupComponents, num) > 0) num++;

                        comp.Base.Address = num;
                    }

                }
            }
        }

        /// <summary>
        /// Leaves every bus provider holding its DefBusAddress value.
        /// </summary>
        private void GivePresetBusAddress(bool reset)
        {
            List<CydevioVariable> busvars = Solution.ListTypeProviders("bus");

            foreach (CydevioVariable kb in busvars)
            {
                CydevioComponent comp = kb.Parent;

                if (reset) kb.Attributes.BusAddress = -1;

                kb.Attributes.BusAddress = kb.Attributes.DefBusAddress;
            }
        }

        /// <summary>
        /// Leaves every branch provider holding its DefBranchAddress value.
        /// </summary>
        private void GivePresetBranchAddress(bool reset)
        {
            List<CydevioVariable> branchvars = Solution.ListTypeProviders("branch");

            foreach (CydevioVariable kb in branchvars)
            {
                CydevioComponent comp = kb.Parent;

                if (reset) kb.Attributes.BranchAddress = -1;

                kb.Attributes.BranchAddress = kb.Attributes.DefBranchAddress;
            }
        }

        /// <summary>
        /// With reset, every component's address becomes -1 first. Any component with a non-empty
        /// _Address variable then takes that value. Without reset, components lacking a preset keep
        /// whatever address they already had. Every path returns true, which keeps the &amp;&amp;
        /// chain in Compile going.
        /// </summary>
        private bool GivePresetAddress(bool reset)
        {
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    if (reset) comp.Base.Address = -1;

                    if (comp.ContainsVariable("_Address"))
                    {
                        CydevioVariable kv = comp.GetVariable("_Address");
                        if (kv.Value != "")
                        {
                            // Convert.ToInt16 throws on text that is not a 16-bit integer.
                            comp.Base.Address = Convert.ToInt16(kv.Value);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lays out RAM and EEPROM one block after another from the _RamOrigin and _EepromOrigin
        /// settings, which are 0 when absent. All drivers are placed first in level order; device
        /// components then get RAM after the last driver, and devices get no EEPROM. Example:
        /// origin 4096, driver A of 100 bytes, driver B of 50 bytes and device C put A at 4096, B
        /// at 4196 and C at 4246. The bytes used are then compared with the capacities.
        /// </summary>
        private void SetRamAndEepromAddressing(ref BuildResult buildResult)
        {
            var originRam = GetSystemVariable("_RamOrigin");
            int addressRam = originRam;

            var originEeprom = GetSystemVariable("_EepromOrigin");
            int addressEeprom = originEeprom;

            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    // Only drivers with a positive size get an address; the others keep whatever
                    // RamAddress or EepromAddress they already had.
                    if (comp.Properties.Class == ComponentClass.Driver && comp.RamSize > 0)
                    {
                        comp.Base.RamAddress = addressRam;
                        addressRam += comp.RamSize;
                    }

                    if (comp.Properties.Class == ComponentClass.Driver && comp.EepromSize > 0)
                    {
                        comp.Base.EepromAddress = addressEeprom;
                        addressEeprom += comp.EepromSize;
                    }
                }
            }

            // A second pass is needed so that every driver block comes before any device block,
            // wherever the components sit in the levels.
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    if (comp.Properties.Class == ComponentClass.Device && comp.RamSize > 0)
                    {
                        comp.Base.RamAddress = addressRam;
                        addressRam += comp.RamSize;
                    }
                }
            }

            // An absent capacity defaults to int.MaxValue so the fit test passes. The percentage
            // uses integer division: 3000 bytes of 8192 gives 300000 / 8192 = 36.
            int eepromCapacity = GetSystemVariable("_EepromCapacity", int.MaxValue);
            var eepromUsed = addressEeprom - originEeprom;
            buildResult.FitInEeprom = eepromUsed <= eepromCapacity;
            if (eepromCapacity > 0) buildResult.EepromUsed = 100 * eepromUsed / eepromCapacity;

            var ramCapacity = GetSystemVariable("_RamCapacity", int.MaxValue);
            var ramUsed = addressRam - originRam;
            buildResult.FitInRam = ramUsed <= ramCapacity;
            if (ramCapacity > 0) buildResult.RamUsed = 100 * ramUsed / ramCapacity;
        }

        /// <summary>
        /// Writes derived values into variables that carry an environment tag: the owning
        /// component's RAM address, its EEPROM address or its class UID. Every component is
        /// processed even after a problem, so all missing class UIDs are reported, and the result
        /// is false if any was missing. Tags other than the three listed are left untouched.
        /// </summary>
        private bool SetEnvironmentVariables(Action<CompilerMessage> writeMessage)
        {
            bool ret = true;
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (CydevioVariable var in comp.Variables.Values)
                    {
                        if (!string.IsNullOrEmpty(var.Attributes.EnvVariable))
                        {
                            // The RAM and EEPROM values come from SetRamAndEepromAddressing, which
                            // has to run first.
                            switch (var.Attributes.EnvVariable)
                            {
                                case "$ENV_RAM_ADDRESS":
                                    var.Value = comp.Base.RamAddress.ToString();
                                    break;
                                case "$ENV_EEPROM_ADDRESS":
                                    var.Value = comp.Base.EepromAddress.ToString();
                                    break;
                                // Only a positive class UID is accepted; zero or a negative value
                                // produces an error message instead of a value.
                                case "$ENV_CLASS_UID":
                                    if (comp.Properties.ClassUID > 0) var.Value = comp.Properties.ClassUID.ToString();
                                    else
                                    {
                                        writeMessage(new CompilerMessage(Loc.W("cemComponentHasNoClassUID")) { Level = level.Name, Component = comp.Name });
                                        ret = false;
                                    }

                                    break;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the 4-byte runtime address of a device: two bytes from its class UID, then its
        /// address on the bus and the bus provider's address, each cut to one byte by the cast.
        /// Every bus is scanned, so a device listed on more than one bus gets the values of the
        /// last match, and a device on no bus throws.
        /// </summary>
        private byte[] GetDeviceAddress(string compname)
        {
            byte[] ret = new byte[4];

            bool found = false;
            List<CydevioVariable> buskbs = Solution.ListTypeProviders("bus");

            foreach (CydevioVariable kvbus in buskbs)
            {
                List<CydevioComponent> groupcompts = ListComponentsOnBus(kvbus.FullName);

                foreach (CydevioComponent comp in groupcompts)
                {
                    if (comp.Name == compname)
                    {
                        // ToolFunc.GetBytes decides the byte order of the class UID; the two bytes
                        // are copied as returned.
                        byte[] cid = ToolFunc.GetBytes(comp.Properties.ClassUID, 2);

                        ret[0] = cid[0];
                        ret[1] = cid[1];
                        ret[2] = (byte)comp.Base.Address;
                        ret[3] = (byte)kvbus.Attributes.BusAddress;
                        found = true;
                    }
                }
            }

            // Device structures and the report both call this, so an unattached device stops the
            // export with this exception.
            if(!found) throw new Exception("Cannot determine address for device " + compname);

            return ret;
        }

        //provname = "compname.varname"
        private byte[] GetVariableRamAddress(string provname)
        {
            // Builds a 4-byte reference to a provider variable: the provider component's RAM base
            // in the first two bytes and the variable's offset in the last two. When a mask is set
            // (greater than -1) it overwrites the fourth byte, leaving only the third byte of the
            // offset. An unknown component is replaced by a new CydevioComponent rather than null.
            byte[] ret = new byte[4];
            string[] names = ToolFunc.SplitByPoint(provname);
            CydevioComponent prov = Solution.GetComponentByName(names[0]) ?? new CydevioComponent();
            CydevioVariable provVar = prov.GetVariable(names[1]);

            Array.Copy(ToolFunc.GetBytes(prov.Base.RamAddress, 2), 0, ret, 0, 2);
            Array.Copy(ToolFunc.GetBytes(provVar.Attributes.Offset, 2), 0, ret, 2, 2);
            if (provVar.Attributes.Mask > -1) ret[3] = (byte)provVar.Attributes.Mask;

            return ret;
        }

        //provname = "compname.varname"
        private int GetVariableBranchAddress(string provname)
        {
            // Returns the branch address held by the provider variable named "component.variable",
            // whether it came from a preset or from AddressBranches.
            string[] names = ToolFunc.SplitByPoint(provname);
            CydevioComponent prov = Solution.GetComponentByName(names[0]) ?? new CydevioComponent();
            CydevioVariable provVar = prov.GetVariable(names[1]);

            return provVar.Attributes.BranchAddress;
        }

        /// <summary>
        /// Parses the room number variable with int.Parse and the current culture; a missing
        /// variable is replaced by a new CydevioVariable before parsing.
        /// </summary>
        private int GetVariableRoomNumber(string roomNumberVariable)
        {
            CydevioVariable kb = Solution.GetVariable(roomNumberVariable) ?? new CydevioVariable();
            return int.Parse(kb.RealValue);
        }

        /// <summary>
        /// Serializes one driver. Buildable variables in Index order become flash items when
        /// flagged Bin, and runtime-accessible ones become data.xml entries and RAM listing lines.
        /// The structure size is padded to a multiple of 4 and recorded in driverTable; that entry
        /// and the flash items must stay in the same order, because GenerateStructures derives each
        /// driver's flash address from the sizes.
        /// </summary>
        private void WriteDriverStructure(CydevioComponent kc, int id, XmlTextWriter dataXmlWriter, List<string> ramList, List<DriverStructItem> flashList, List<DriverTableItem> driverTable)
        {
            int structSize = 0;
            CydevioVariable lastVar = null;

            // Sorting by Index fixes the byte order of the flash structure, and it is also what
            // lets neighbouring bool flags be detected below.
            kc.Variables.Values
                .Where(kv => kv.IsBuildable)
                .OrderBy(kv => kv.Attributes.Index)
                .ToList()
                .ForEach(kv => 
                {
                    byte[] varByteArray;

                    // Consumer variables store a reference instead of their own value: a 2-byte
                    // branch address, a 2-byte room number, or a 4-byte RAM reference from
                    // GetVariableRamAddress.
                    if (kv.Attributes.Requires != "")
                    {
                        if (kv.ValueType.Name == "branch") varByteArray = ToolFunc.GetBytes(GetVariableBranchAddress(kv.Value), 2);
                        else if (kv.ValueType.Name == "roomnumber") varByteArray = ToolFunc.GetBytes(GetVariableRoomNumber(kv.Value), 2); 
                        else varByteArray = GetVariableRamAddress(kv.Value);
                    }
                    else varByteArray = kv.ByteArray;

                    if (kv.Attributes.Bin)
                    {
                        // Neighbouring Bin bool variables that hold their own values and share an
                        // offset are bit flags in one byte. The new variable's first byte is OR-ed
                        // into the previous item instead of adding a new one, and its name and
                        // mask are appended to that item's text. Example: byte arrays holding 1
                        // and 4 leave one item byte of 5.
                        if (kv.ValueType.Name == "bool" && lastVar != null && lastVar.Attributes.Requires == "" && lastVar.Attributes.Bin && lastVar.ValueType.Name == "bool" && kv.Attributes.Offset == lastVar.Attributes.Offset)
                        {
                            flashList.Last().BinaryData[0] |= varByteArray[0];
                            DriverStructItem last = flashList.Last();
                            last.Text += ", " + kv.FullName + " (" + kv.Attributes.Mask + ")";
                        }
                        else
                        {
                            // Masked variables that hold their own value show their mask in the
                            // listing text. Only this branch grows structSize, since merged flags
                            // reuse an existing byte.
                            flashList.Add(new DriverStructItem { BinaryData = varByteArray, Text = kv.FullName + (kv.Attributes.Requires == "" && kv.Attributes.Mask > 0 ? " (" + kv.Attributes.Mask + ")" : "") });
                            structSize += flashList.Last().BinaryData.Length;
                        }
                    }

                    // lastVar follows every buildable variable, whether or not it is Bin, so a
                    // flag merges only with the variable directly before it in Index order.
                    lastVar = kv;

                    // Runtime access controls only the data.xml entry and RAM listing line; a
                    // variable can be in flash without appearing there, or the other way round.
                    if (kv.Attributes.Access.RuntimeAccessible)
                    {
                        dataXmlWriter.WriteStartElement("variable");
                        dataXmlWriter.WriteAttributeString("name", kv.FullName);
                        dataXmlWriter.WriteAttributeString("category", VariableCategory.driver.ToString());

                        // Consumers show "0" in data.xml because their stored bytes are a
                        // reference, not a user value.
                        if (kv.Attributes.Requires != string.Empty) dataXmlWriter.WriteAttributeString("value", "0");
                        else dataXmlWriter.WriteAttributeString("value", kv.RealValue);

                        dataXmlWriter.WriteAttributeString("type", kv.ValueType.Name);
                        dataXmlWriter.WriteAttributeString("access", kv.Attributes.Access.ToAccessString());
                        dataXmlWriter.WriteAttributeString("structure_id", id.ToString());
                        dataXmlWriter.WriteAttributeString("offset", Convert.ToString(kv.Attributes.Offset));
                        if (kv.Attributes.Mask > 0) dataXmlWriter.WriteAttributeString("mask", Convert.ToString(kv.Attributes.Mask));
                        
                        if(!string.IsNullOrEmpty(kv.Attributes.History))
                        {
                            dataXmlWriter.WriteAttributeString("history", kv.Attributes.History);

                            if(kv.Attributes.ShortHistDelay != null) dataXmlWriter.WriteAttributeString("short_hist_delay", kv.Attributes.ShortHistDelay.ToString());
                            if(kv.Attributes.ShortHistSize != null) dataXmlWriter.WriteAttributeString("short_hist_size", kv.Attributes.ShortHistSize.ToString());
                            if(kv.Attributes.LongHistDelay != null) dataXmlWriter.WriteAttributeString("long_hist_delay", kv.Attributes.LongHistDelay.ToString());
                            if(kv.Attributes.LongEdgeHist != null) dataXmlWriter.WriteAttributeString("long_history_edge", ToolFunc.BoolToString(kv.Attributes.LongEdgeHist));
                            if(kv.Attributes.ShortEdgeHist != null) dataXmlWriter.WriteAttributeString("short_history_edge", ToolFunc.BoolToString(kv.Attributes.ShortEdgeHist));
                        }

                        dataXmlWriter.WriteEndElement();

                        // Each RAM listing line holds the absolute address as 8 hex digits
                        // (component RAM base plus offset), the offset, and ".mask" for masked
                        // variables. Example: base 4096, offset 12 and mask 4 give "0000100C|
                        // 12.4   name".
                        if (kv.Attributes.Mask > 0) ramList.Add(string.Format("{0:X8}| {1,3}.{2,-3} {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                        else ramList.Add(string.Format("{0:X8}| {1,3}     {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                    }
                });

            //parameter structure deployed on 4B boundaries
            if (structSize % 4 != 0)
            {
                // Pads to the next 4-byte boundary: a size of 6 gives target 8 and two zero bytes
                // labelled "<mod4 gap>". A size already divisible by 4 gets no gap.
                var target = structSize;
                while (++target % 4 != 0) ;
                flashList.Add(new DriverStructItem { BinaryData = new byte[target - structSize], Text = "<mod4 gap>" });
                structSize += flashList.Last().BinaryData.Length;
            }

            // The recorded size includes the padding, so the next driver's table entry lands on
            // the following aligned structure.
            driverTable.Add(new DriverTableItem { Size = structSize, Name = kc.Name });

            // The blank marker becomes an empty line between drivers in struct.lst, and the empty
            // string does the same in the RAM listing.
            flashList.Add(DriverStructItem.Blank);
            ramList.Add("");
        }

        /// <summary>
        /// Serializes one device. It writes a 6-byte flash record holding the 2-byte RAM base
        /// followed by the 4-byte device address, then data.xml entries and RAM listing lines for
        /// buildable runtime-accessible variables, in dictionary order. Empty values are written as
        /// "0".
        /// </summary>
        private void WriteDeviceStructure(CydevioComponent kc, int id, XmlTextWriter dataXmlWriter, List<string> ramList, List<DriverStructItem> flashList)
        {
            // A device record has a fixed size of six bytes, so the device section needs no size
            // table or padding.
            byte[] devDataArray = new byte[6];
            
            byte[] deviceAddress = GetDeviceAddress(kc.Name);
            Array.Copy(ToolFunc.GetBytes(kc.Base.RamAddress, 2), 0, devDataArray, 0, 2);
            Array.Copy(deviceAddress, 0, devDataArray, 2, 4);

            flashList.Add(new DriverStructItem() { BinaryData = devDataArray, Text = kc.Name });

            foreach (CydevioVariable kv in kc.Variables.Values)
            {
                if (kv.IsBuildable && kv.Attributes.Access.RuntimeAccessible)
                {
                    dataXmlWriter.WriteStartElement("variable");
                    dataXmlWriter.WriteAttributeString("name", kv.FullName);
                    dataXmlWriter.WriteAttributeString("category", VariableCategory.device.ToString());
                    dataXmlWriter.WriteAttributeString("value", kv.Value == "" ? "0" : kv.RealValue);

                    dataXmlWriter.WriteAttributeString("type", kv.ValueType.Name);
                    dataXmlWriter.WriteAttributeString("access", kv.Attributes.Access.ToAccessString());

                    dataXmlWriter.WriteAttributeString("device_id", kc.Properties.ClassUID.ToString());
                    // structure_id is the device address read back as one number by
                    // ToolFunc.GetNumber, while device_structure_id is the device's position among
                    // the exported devices.
                    dataXmlWriter.WriteAttributeString("structure_id", ToolFunc.GetNumber(deviceAddress).ToString());
                    dataXmlWriter.WriteAttributeString("device_structure_id", id.ToString());

                    dataXmlWriter.WriteAttributeString("offset", Convert.ToString(kv.Attributes.Offset));
                    if (kv.Attributes.Mask > 0) dataXmlWriter.WriteAttributeString("mask", Convert.ToString(kv.Attributes.Mask));

                    if (!string.IsNullOrEmpty(kv.Attributes.History))
                    {
                        dataXmlWriter.WriteAttributeString("history", kv.Attributes.History);

                        if (kv.Attributes.ShortHistDelay != null) dataXmlWriter.WriteAttributeString("short_hist_delay", kv.Attributes.ShortHistDelay.ToString());
                        if (kv.Attributes.ShortHistSize != null) dataXmlWriter.WriteAttributeString("short_hist_size", kv.Attributes.ShortHistSize.ToString());
                        if (kv.Attributes.LongHistDelay != null) dataXmlWriter.WriteAttributeString("long_hist_delay", kv.Attributes.LongHistDelay.ToString());
                        if (kv.Attributes.LongEdgeHist != null) dataXmlWriter.WriteAttributeString("long_history_edge", ToolFunc.BoolToString(kv.Attributes.LongEdgeHist));
                        if (kv.Attributes.ShortEdgeHist != null) dataXmlWriter.WriteAttributeString("short_history_edge", ToolFunc.BoolToString(kv.Attributes.ShortEdgeHist));
                    }

                    dataXmlWriter.WriteEndElement();
                    if (kv.Attributes.Mask > 0) ramList.Add(string.Format("{0:X8}| {1,3}.{2,-3} {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                    else ramList.Add(string.Format("{0:X8}| {1,3}     {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                }
            }

            ramList.Add("");
        }

        //there is no need in flash structure nor ram
        private void WriteExternalStructure(CydevioComponent kc, XmlTextWriter dataXmlWriter)
        {
            // External components have no flash or RAM image, so only data.xml entries are
            // written, in Index order. Adding to the index dictionary throws when two buildable
            // variables share an Index.
            Dictionary<int, CydevioVariable> varks = new Dictionary<int,CydevioVariable>();

            CydevioVariable kb;
            foreach (string key in kc.Variables.Keys)
            {
                kb = kc.Variables[key];
                if (kb.IsBuildable) varks.Add(kb.Attributes.Index, kb);
            }

            // Walks indexes 1 up to the number of buildable variables and writes each index that
            // is present, which yields Index order without a separate sort.
            for (int index = 1; index <= varks.Count; index++)                     //sort by Index
            {
                if (varks.ContainsKey(index))
                {
                    kb = varks[index];

                    if (kb.Attributes.Access.RuntimeAccessible)
                    {
                        dataXmlWriter.WriteStartElement("variable");
                        dataXmlWriter.WriteAttributeString("name", kb.FullName);
                        dataXmlWriter.WriteAttributeString("category", VariableCategory.external.ToString());
                        if (kb.Value == "") dataXmlWriter.WriteAttributeString("value", "0");
                        else dataXmlWriter.WriteAttributeString("value", kb.RealValue);
                        dataXmlWriter.WriteAttributeString("type", kb.ValueType.Name);

                        dataXmlWriter.WriteAttributeString("access", kb.Attributes.Access.ToAccessString());

                        if (kb.Attributes.Mask > 0) dataXmlWriter.WriteAttributeString("mask", Convert.ToString(kb.Attributes.Mask));

                        if (!string.IsNullOrEmpty(kb.Attributes.History))
                        {
                            dataXmlWriter.WriteAttributeString("history", kb.Attributes.History);

                            if (kb.Attributes.ShortHistDelay != null) dataXmlWriter.WriteAttributeString("short_hist_delay", kb.Attributes.ShortHistDelay.ToString());
                            if (kb.Attributes.ShortHistSize != null) dataXmlWriter.WriteAttributeString("short_hist_size", kb.Attributes.ShortHistSize.ToString());
                            if (kb.Attributes.LongHistDelay != null) dataXmlWriter.WriteAttributeString("long_hist_delay", kb.Attributes.LongHistDelay.ToString());
                            if (kb.Attributes.LongEdgeHist != null) dataXmlWriter.WriteAttributeString("long_history_edge", ToolFunc.BoolToString(kb.Attributes.LongEdgeHist));
                            if (kb.Attributes.ShortEdgeHist != null) dataXmlWriter.WriteAttributeString("short_history_edge", ToolFunc.BoolToString(kb.Attributes.ShortEdgeHist));
                        }

                        dataXmlWriter.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Serializes a room into a temporary flash list, puts a 2-byte size header in front of it
        /// and then appends it, together with data.xml entries and RAM listing lines. Consumer
        /// references are built as in WriteDriverStructure, but bool flags are not merged here.
        /// Placeholder rooms inserted by GenerateStructures go through the same path.
        /// </summary>
        private void WriteRoomStructure(CydevioComponent kc, XmlTextWriter dataXmlWriter, List<string> ramList, List<DriverStructItem> flashList)
        {
            int structSize = 0;
            var tmpFlash = new List<DriverStructItem>();

            Dictionary<int, CydevioVariable> varks = new Dictionary<int, CydevioVariable>();

            // The room number text becomes every entry's structure_id; it is read before the loop
            // reuses kv.
            CydevioVariable kv = kc.GetVariable("_RoomNumber");
            string roomNumber = kv.RealValue;

            foreach (string key in kc.Variables.Keys)
            {
                kv = kc.Variables[key];
                if (kv.IsBuildable) varks.Add(kv.Attributes.Index, kv);
            }

            List<string> tmpList = new List<string>();

            // Index order is obtained by walking indexes from 1 to the number of buildable
            // variables, as in WriteExternalStructure.
            for (int index = 1; index <= varks.Count; index++)                     //sort by Index
            {
                if (varks.ContainsKey(index))
                {
                    kv = varks[index];
                    byte[] varByteArray;

                    if (kv.Attributes.Requires != "")
                    {
                        if (kv.ValueType.Name == "branch")
                        {
                            var ba = GetVariableBranchAddress(kv.Value);
                            varByteArray = ToolFunc.GetBytes(ba, 2);
                        }
                        else if (kv.ValueType.Name == "roomnumber") varByteArray = ToolFunc.GetBytes(GetVariableRoomNumber(kv.Value), 2);
                        else varByteArray = GetVariableRamAddress(kv.Value);
                    }
                    else varByteArray = kv.ByteArray;

                    // Every Bin variable gets its own item, and structSize counts only these items
                    // before the header is added.
                    if (kv.Attributes.Bin)
                    {
                        tmpFlash.Add(new DriverStructItem() { BinaryData = varByteArray, Text = kv.FullName });
                        structSize += tmpFlash.Last().BinaryData.Length;
                    }

                    if (kv.Attributes.Access.RuntimeAccessible)
                    {
                        dataXmlWriter.WriteStartElement("variable");
                        dataXmlWriter.WriteAttributeString("name", kv.FullName);
                        dataXmlWriter.WriteAttributeString("category", VariableCategory.room.ToString());

                        if (kv.Attributes.Requires != string.Empty) dataXmlWriter.WriteAttributeString("value", "0");
                        else dataXmlWriter.WriteAttributeString("value", kv.RealValue);

                        dataXmlWriter.WriteAttributeString("type", kv.ValueType.Name);
                        dataXmlWriter.WriteAttributeString("access", kv.Attributes.Access.ToAccessString());
                        dataXmlWriter.WriteAttributeString("structure_id", roomNumber);
                        dataXmlWriter.WriteAttributeString("offset", Convert.ToString(kv.Attributes.Offset));
                        if (kv.Attributes.Mask > 0) dataXmlWriter.WriteAttributeString("mask", Convert.ToString(kv.Attributes.Mask));

                        if (!string.IsNullOrEmpty(kv.Attributes.History))
                        {
                            dataXmlWriter.WriteAttributeString("history", kv.Attributes.History);

                            if (kv.Attributes.ShortHistDelay != null) dataXmlWriter.WriteAttributeString("short_hist_delay", kv.Attributes.ShortHistDelay.ToString());
                            if (kv.Attributes.ShortHistSize != null) dataXmlWriter.WriteAttributeString("short_hist_size", kv.Attributes.ShortHistSize.ToString());
                            if (kv.Attributes.LongHistDelay != null) dataXmlWriter.WriteAttributeString("long_hist_delay", kv.Attributes.LongHistDelay.ToString());
                            if (kv.Attributes.LongEdgeHist != null) dataXmlWriter.WriteAttributeString("long_history_edge", ToolFunc.BoolToString(kv.Attributes.LongEdgeHist));
                            if (kv.Attributes.ShortEdgeHist != null) dataXmlWriter.WriteAttributeString("short_history_edge", ToolFunc.BoolToString(kv.Attributes.ShortEdgeHist));
                        }

                        dataXmlWriter.WriteEndElement();

                        if (kv.Attributes.Mask > 0) tmpList.Add(string.Format("{0:X8}| {1,3}.{2,-3} {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                        else tmpList.Add(string.Format("{0:X8}| {1,3}     {3}", kc.Base.RamAddress + kv.Attributes.Offset, kv.Attributes.Offset, kv.Attributes.Mask, kv.FullName));
                    }
                }
            }

            tmpList.Add("");
            ramList.AddRange(tmpList);

            // The two bytes added here are the size header inserted at the front below.
            structSize += 2;
            int mod4added = 0;
            //parameter structure deployed on 4B boundaries
            if (structSize % 4 != 0)
            {
                var target = structSize; 
                while (++target % 4 != 0);
                mod4added = target - structSize;
                tmpFlash.Add(new DriverStructItem() { BinaryData = new byte[mod4added], Text = "<mod4 gap>" });
                structSize += tmpFlash.Last().BinaryData.Length;
            }

            // The header counts its own 2 bytes but not the alignment gap. Example: 5 bytes of
            // items plus 2 gives 7; one gap byte pads the record to 8; subtracting the gap makes
            // the header store 7 while the appended record still takes 8 bytes.
            structSize -= mod4added;
            tmpFlash.Insert(0, new DriverStructItem() { BinaryData = ToolFunc.GetBytes(structSize, 2), Text = "<structure size>" });
            flashList.AddRange(tmpFlash);
            flashList.Add(DriverStructItem.Blank);
        }

        /// <summary>
        /// Writes two data.xml entries for each calendar slot from 0 to MAX_CALENDAR_COUNT - 1. One
        /// is a calendar variable whose value is the Base64 of a new default WeekCalendar's binary
        /// form at the current time; the other is a global colour variable with that calendar's
        /// colour. Slot numbers are two digits, so slot 3 produces _CALENDAR_03 and
        /// _CALENDARCOLOR_03, both with structure_id 3.
        /// </summary>
        private void WriteCalendars(XmlTextWriter dataXmlWriter)
        {
            for (int index = 0; index < CalendarLibrary.MAX_CALENDAR_COUNT; index++)
            {
                string strIndex = index.ToString("00");
                WeekCalendar tmpcal = new WeekCalendar(Loc.W("txtNoname") + " " + strIndex);

                dataXmlWriter.WriteStartElement("variable");
                dataXmlWriter.WriteAttributeString("name", "_CALENDAR_" + strIndex);
                dataXmlWriter.WriteAttributeString("category", VariableCategory.calendar.ToString());

                dataXmlWriter.WriteAttributeString("type", "calendar");
                // The binary form takes the slot index and the current time, so the value written
                // changes from one export to the next.
                dataXmlWriter.WriteAttributeString("value", Convert.ToBase64String(tmpcal.ToBinary(index, DateTime.Now)));
                dataXmlWriter.WriteAttributeString("offset", "0");
                dataXmlWriter.WriteAttributeString("access", AccessRights.FromAccessString("PUS").ToAccessString());
                dataXmlWriter.WriteAttributeString("structure_id", index.ToString());

                dataXmlWriter.WriteEndElement();

                dataXmlWriter.WriteStartElement("variable");
                dataXmlWriter.WriteAttributeString("name", "_CALENDARCOLOR_" + strIndex);
                dataXmlWriter.WriteAttributeString("category", VariableCategory.global.ToString());
                dataXmlWriter.WriteAttributeString("type", "color");
                dataXmlWriter.WriteAttributeString("value", ColorLibrary.ColorToColorString(tmpcal.Color));

                dataXmlWriter.WriteAttributeString("offset", "0");
                dataXmlWriter.WriteAttributeString("access", AccessRights.FromAccessString("PUS").ToAccessString());
                dataXmlWriter.WriteAttributeString("structure_id", index.ToString());

                dataXmlWriter.WriteEndElement();     
            }
        }

        /// <summary>
        /// Main writer for the export. It streams drivers, devices, rooms, externals and calendars
        /// into data.xml, reloads the file to merge linked projects, copies support files, and
        /// derives the history listing, server script and config files. It then assembles the flash
        /// image from a 40-byte header of ten 4-byte fields, the padded project info text, the
        /// driver address table, the driver, device and room structures, and the history records.
        /// The image is written as struct.bcr along with flash, EEPROM and RAM listings, and flash
        /// usage and the identifier flag go into buildResult.
        /// </summary>
        private void GenerateStructures(ref BuildResult buildResult)
        {
            // The export time is stamped first; GenerateDocumentation later prints it.
            Solution.LastExportDateTime = DateTime.Now.Ticks;

            // Compact project info stored in flash: label and value pairs, each followed by the
            // bell control character '\a' as a separator. The save time is clamped at 0 ticks so
            // that a negative LastSaveDateTime still gives a valid DateTime.
            string fileInfo = "Name" + '\a' + this.Solution.Name + '\a' + "Author" + '\a' + Solution.Author + '\a' + "Date" + '\a' + new DateTime(Math.Max(0L, Solution.LastSaveDateTime)).ToShortDateString() + '\a' + "Time" + '\a' + new DateTime(Math.Max(0L, Solution.LastSaveDateTime)).ToShortTimeString() + '\a' + "Generated by" + '\a' + Glob.GeneratorName + '\a' + "Generator version" + '\a' + Glob.GeneratorVersion + '\a';

            // A readable header placed at the top of every listing and of history.txt; in the
            // server script its lines appear as "#" comments.
            var fileInfoLong = "Name:                   " + this.Solution.Name + Environment.NewLine +
               "Author:                 " + this.Solution.Author + Environment.NewLine +
               "Date:                   " + new DateTime(Math.Max(0L, Solution.LastSaveDateTime)).ToShortDateString() + Environment.NewLine +
               "Time:                   " + new DateTime(Math.Max(0L, Solution.LastSaveDateTime)).ToShortTimeString() + Environment.NewLine +
               "Project Path:           " + Solution.SolutionPath + Environment.NewLine +
               "Generated by:           " + Glob.GeneratorName + Environment.NewLine +
               "Generator version:      " + Glob.GeneratorVersion + Environment.NewLine +
               "Generator Path:         " + Glob.AppPath + Environment.NewLine +
               "------------------------------------------------------------" + Environment.NewLine
               ;

            string sp = Solution.SolutionPath + Path.DirectorySeparatorChar;

            string dirBuild = sp + Glob.BuildDir;
            string dirArch = sp + Glob.SDCardDir + "arch" + Path.DirectorySeparatorChar;

            string dirServer = sp + Glob.ServerDir;
            string dirSystem = sp + Glob.SystemDir;

            string dirCmdLib = sp + Glob.SDCardDir + "file_cmd_lib" + Path.DirectorySeparatorChar;

            // Only missing output directories are created; Directory.CreateDirectory also creates
            // any missing parent directories.
            List<string> allDirs = new string[] { dirBuild, dirArch, dirServer, dirSystem, dirCmdLib }
                .Where(s => !Directory.Exists(s))
                .ToList();

            allDirs.ForEach(s => Directory.CreateDirectory(s));

            string filenameData = dirServer + "data.xml";

            // data.xml is written as indented UTF-8 under a single data root. Every
            // Write...Structure call appends variable elements, so the order of the calls below is
            // the order of entries in the file.
            XmlTextWriter dataXmlWriter = new XmlTextWriter(filenameData, System.Text.Encoding.UTF8);
            dataXmlWriter.Formatting = Formatting.Indented;

            dataXmlWriter.WriteStartDocument();
            dataXmlWriter.WriteStartElement("data");

            //vars + components:
            List<string> ramListDriver = new List<string>();
            List<DriverStructItem> flashListDriver = new List<DriverStructItem>();
            List<DriverTableItem> driverTable = new List<DriverTableItem>();

            // Drivers with RAM are sorted by name. The position i passed in becomes their
            // structure_id and matches their order in the driver table. Drivers without RAM
            // produce neither flash data nor entries.
            Solution.Levels
                .SelectMany(l => l.Components)
                .Where(kc => kc.Properties.Class == ComponentClass.Driver && kc.RamSize > 0)
                .OrderBy(kc => kc.Name)
                .ToList()
                .ForEach((kc, i) => WriteDriverStructure(kc, i, dataXmlWriter, ramListDriver, flashListDriver, driverTable));

            List<string> ramListDevice = new List<string>();
            List<DriverStructItem> flashListDevice = new List<DriverStructItem>();

            // Devices with RAM keep level order; their position i becomes device_structure_id.
            Solution.Levels
                .SelectMany(l => l.Components)
                .Where(kc => kc.Properties.Class == ComponentClass.Device && kc.RamSize > 0)
                .ToList()
                .ForEach((kc, i) => WriteDeviceStructure(kc, i, dataXmlWriter, ramListDevice, flashListDevice));

            List<string> ramListRoom = new List<string>();
            List<DriverStructItem> flashListRoom = new List<DriverStructItem>();

            // Rooms are sorted by their parsed _RoomNumber so that a room's position in the list
            // can match its number.
            List<CydevioComponent> roomcs = Solution.Levels
                .SelectMany(l => l.Components)
                .Where(kc => kc.Properties.Class == ComponentClass.Room)
                .OrderBy(kc => int.Parse(kc.GetVariable("_RoomNumber").RealValue)).ToList();

            // Fills gaps in the numbering with a placeholder room whose _RoomNumber value is set
            // to "0", so that room n sits at position n - 1 of the flash room area. The loop
            // resumes at the current index after each insertion. Example: rooms numbered 1 and 3
            // become [1, placeholder, 3]; at index 1 room 3 is above slot 2, one placeholder is
            // inserted, and the rescan from index 1 finds no number above its slot.
            if (roomcs.Count > 0)
            {
                // The placeholder is built from the first room through the CydevioComponent
                // constructor, and that one instance is inserted for every gap.
                CydevioComponent emptyRoom = new CydevioComponent(roomcs[0]);

                emptyRoom.GetVariable("_RoomNumber").Value = "0";

                bool allOk = false;
                int i = 0;
                // i is declared outside the loop so each rescan continues from the position of the
                // last insertion instead of from the start.
                while (!allOk)
                {
                    for (; i < roomcs.Count; i++)
                    {
                        int num = i + 1;
                        CydevioComponent roomCmp = roomcs[i];
                        int roomNum = int.Parse(roomCmp.GetVariable("_RoomNumber").RealValue);
                        // Only numbers above their slot cause insertions; equal or lower numbers
                        // count as in place.
                        if (roomNum > num)
                        {
                            for (int j = 0; j < roomNum - num; j++) roomcs.Insert(i + j, emptyRoom);
                            allOk = false;
                            break;
                        }
                        else allOk = true;
                    }
                }
            }

            // Rooms are written in slot order, placeholders included.
            foreach (CydevioComponent kb in roomcs)
            {
                WriteRoomStructure(kb, dataXmlWriter, ramListRoom, flashListRoom);
            }

            // Components of class External, or any component whose Base.IsExternal is set, go to
            // data.xml only.
            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent kc in level.Components)                 //external
                {
                    if (kc.Properties.Class == ComponentClass.External || kc.Base.IsExternal)
                    {
                        WriteExternalStructure(kc, dataXmlWriter);
                    }
                }
            }

            WriteCalendars(dataXmlWriter);

            // Closing the writer completes the file before it is reloaded for the merge step.
            dataXmlWriter.Close();

            //dirty deed
            XDocument doc1 = XDocument.Load(filenameData);

            // Highest structure_id among this project's _RoomName entries, which is its largest
            // room number. The extra -1 keeps Max defined when there are no rooms.
            int maxRoomStructureId = new int[] { -1 }.Concat(doc1.Root.Elements("variable")
                .Where(e => e.Attribute("name").Value.EndsWith("._RoomName"))
                .Select(e => int.Parse(e.Attribute("structure_id").Value))
                .ToArray())
                .Max();

            // Appends every variable entry from each linked project's data.xml. Names get the
            // project's NamePreposition prefix, and project_id is the 1-based position of the
            // link. _RoomName entries get a room_structure_id shifted past every room id used so
            // far. Example: if this project's highest is 4, a first linked project's rooms 1 and 2
            // become 6 and 7, and a second linked project starts above 7. A linked project without
            // data.xml makes XDocument.Load throw.
            Solution.linkedProjects.ForEach((s2, i) =>
            {
                string c = s2.SolutionPath + Path.DirectorySeparatorChar + Glob.ServerDir + Path.DirectorySeparatorChar + "data.xml";
                XDocument doc2 = XDocument.Load(c);

                int maxRoomStructureId2 = maxRoomStructureId;

                doc2.Root.Elements("variable").ToList().ForEach(e =>
                {
                    e.SetAttributeValue("name", s2.NamePreposition + e.Attribute("name").Value);
                    e.SetAttributeValue("project_id", i + 1);  

                    if (e.Attribute("name").Value.EndsWith("._RoomName"))
                    {
                        // maxRoomStructureId2 stays fixed within one linked project, so all its
                        // rooms are shifted by the same amount even though the running maximum
                        // grows inside the loop.
                        int rsId = int.Parse(e.Attribute("structure_id").Value) + maxRoomStructureId2 + 1;
                        e.SetAttributeValue("room_structure_id", rsId);
                        maxRoomStructureId = Math.Max(maxRoomStructureId, rsId);
                    }
                    doc1.Root.Add(e);
                });
            });
            // The merged document overwrites data.xml, so linked entries are part of what the
            // later steps and the server read.
            doc1.Save(filenameData);

            // Copies the type, category and history template definitions and the project file next
            // to data.xml, replacing earlier copies.
            File.Copy(Glob.TypesFile, dirServer + "types.xml", true);
            File.Copy(Glob.CategoriesFile, dirServer + "categories.xml", true);
            File.Copy(Glob.HistoryTemplatesFile, dirServer + "historytemplates.xml", true);
            File.Copy(sp + Solution.Name + ".cydevio", dirServer + "project.cydevio", true);

            //external.xml
            string externalPath = Solution.SolutionTempPath + Glob.ProjectExternalComponentsDir + Path.DirectorySeparatorChar + "external.xml";
            // external.xml is optional and is copied only when the project's temp area contains
            // one.
            if (File.Exists(externalPath)) File.Copy(externalPath, dirServer + "external.xml", true);

            #region File history.txt

            XDocument template = XDocument.Load(Glob.HistoryTemplatesFile);

            // Maps each template name to five space-separated numbers: short edge, short delay,
            // short size, long edge, long delay. "yes" counts as 1, integers pass through, and
            // anything else or a missing attribute is 0. Example: short_history_edge="yes", short
            // delay 60, size 100, long delay 3600 and no long edge give "1 60 100 0 3600".
            // Duplicate template names make ToDictionary throw.
            var dict = template.Root.Elements("template").ToDictionary(e => e.Attribute("name").Value, e =>
            {
                Func<XElement, string, int> toint = (e2, attr) =>
                {
                    int val;
                    var at = e2.Attribute(attr);
                    if (at != null && at.Value.Equals("yes")) return 1;
                    else if (at != null && int.TryParse(at.Value, out val)) return val;
                    else return 0;
                };

                return toint(e, "short_history_edge") + " " +
                    toint(e, "short_history_delay") + " " +
                    toint(e, "short_history_size") + " " +
                    toint(e, "long_history_edge") + " " +
                    toint(e, "long_history_delay");
            });

            //only history vars
            List<XElement> histvars = XDocument.Load(filenameData).Root.Elements("variable")
                .Where(e => e.Attribute("project_id") == null)
                .Where(e => e.Attribute("history") != null && !Glob.NoHistoryTemplates.Contains(e.Attribute("history").Value))
                .ToList();

            // History entries are only this project's variables (no project_id) whose template is
            // not in Glob.NoHistoryTemplates. Each is identified by a checksum of its name encoded
            // with Glob.Encoding, which appears both in the binary records and in the server
            // script.
            Func<string, uint> str2Crc = (str) => ToolFunc.CRC32WideFast(Glob.Encoding.GetBytes(str));

            // Lookup by "component.variable" across the whole solution, used to mark user
            // histories; ToDictionary throws if two variables share that name.
            var varDict = Solution.Levels
                .SelectMany(l => l.Components)
                .SelectMany(c => c.Variables.Values)
                .ToDictionary(v => v.Parent.Name + "." + v.Name, v => v);

            // Entries with a UserHistory attribute get a trailing " (user)" marker in history.txt;
            // the binary parser below reads no field past the checksum.
            Func<string, string> isItUser = (name) => string.IsNullOrEmpty(varDict[name].Attributes.UserHistory) ? "" : " (user)";

            // Each line has the form "<internal> <five template numbers> <checksum> <name>[
            // (user)]" with single spaces. The binary records below are parsed from these same
            // lines, so the field positions must stay in this order.
            List<string> tmp = histvars
                .Select(e => WebMaker.Element2Internal(e) + " " + dict[e.Attribute("history").Value] + " " + str2Crc(e.Attribute("name").Value) + " " + e.Attribute("name").Value + isItUser(e.Attribute("name").Value))
                .ToList();
            var cn = tmp;
            
            // Network and history server settings are read as text and are empty when a variable
            // is missing.
            var ip = GetSystemVariableStr("_IP_Addr");
            var mask = GetSystemVariableStr("_IP_Mask");
            var gate = GetSystemVariableStr("_IP_Gate");

            var histen = GetSystemVariableStr("_HistEnabled");
            var histid = GetSystemVariableStr("_HistDeviceId");
            var histip = GetSystemVariableStr("_HistIpBlock");
            var histsertip = GetSystemVariableStr("_HistServerIp");
            var histsertp = GetSystemVariableStr("_HistServerPort");

            // history.txt holds the readable header followed by one line per history variable, in
            // data.xml order.
            File.WriteAllText(dirBuild + Path.DirectorySeparatorChar + "history.txt", fileInfoLong + Environment.NewLine + string.Join(Environment.NewLine, cn.ToArray()), Glob.Encoding);

            var historyBytes = new List<byte>();

            // Turns each history line into a 20-byte record. It holds two bytes from parts 0 and 3
            // of the '/'-separated internal form (part 3 is 0 when missing), two 16-bit values
            // from parts 1 and 2, the short and long edge bytes, the short delay, long delay and
            // short size as 16-bit values, two 0xFF bytes and the 32-bit checksum. BitConverter
            // writes the platform's byte order.
            cn.ForEach(l =>
            {
                // Splitting on single spaces puts the checksum at h[6] only while the internal
                // form contains no spaces.
                var h = l.Split(new char[] { ' ' });
                var hh = h[0].Split('/');
                historyBytes.Add(byte.Parse(hh[0]));
                historyBytes.Add(hh.Length > 3 ? byte.Parse(hh[3]) : (byte)0);
                historyBytes.AddRange(BitConverter.GetBytes(short.Parse(hh[1])));
                historyBytes.AddRange(BitConverter.GetBytes(short.Parse(hh[2])));
                historyBytes.Add(byte.Parse(h[1]));
                historyBytes.Add(byte.Parse(h[4]));
                historyBytes.AddRange(BitConverter.GetBytes(short.Parse(h[2])));
                historyBytes.AddRange(BitConverter.GetBytes(short.Parse(h[5])));
                historyBytes.AddRange(BitConverter.GetBytes(short.Parse(h[3])));
                historyBytes.AddRange(Enumerable.Repeat((byte)0xFF, 2));
                historyBytes.AddRange(BitConverter.GetBytes(uint.Parse(h[6])));
            });

            // Keeps only letters, digits and . : - _ so that settings can be placed inside
            // double-quoted shell text; "a b;c" becomes "abc".
            Func<string, string> scriptValue = (s) => new string(s.Where(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == ':' || ch == '-' || ch == '_').ToArray());

            // Server script: info lines as shell comments, DEVICE_ID and IP_BLOCK assignments,
            // commented cleanup and insert commands, an insert that adds the access row only when
            // it is not already there, and one counter-name insert per history variable.
            var id = fileInfoLong.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(s2 => "#" + s2).ToList();
            id.Add("");
            id.Add("DEVICE_ID=\"" + scriptValue(histid) + "\"");
            id.Add("IP_BLOCK=\"" + scriptValue(histip) + "/32\"" );
            id.Add("");
            id.Add("# echo \"delete from acl where device_id = \\\"$DEVICE_ID\\\"\" | mysql -u collect -pDB_PASSWORD -D collect");
            id.Add("# echo \"delete from counter_name where device_id = \\\"$DEVICE_ID\\\"\" | mysql -u collect -pDB_PASSWORD -D collect");
            id.Add("");
            id.Add("# echo \"insert into acl (device_id, ip_block) values (\\\"$DEVICE_ID\\\", \\\"$IP_BLOCK\\\")\" | mysql -u collect -pDB_PASSWORD -D collect");
            id.Add("echo \"insert into acl (device_id, ip_block) select * from (select \\\"$DEVICE_ID\\\", \\\"$IP_BLOCK\\\") as tmp where not exists (select device_id, ip_block from acl where device_id = \\\"$DEVICE_ID\\\" AND ip_block = \\\"$IP_BLOCK\\\") limit 1\" | mysql -u root -pDB_PASSWORD historydata");

            // One insert line per history variable, in the same order as the binary records.
            id.AddRange(histvars.Select(e =>
            {
                var name = e.Attribute("name").Value;
                uint crc = str2Crc(name);
                string desc = "";
                string digits = "0";

                // float values get 2 digits, Temperature gets a unit and 1 digit, and all other
                // types get 0 digits and no unit.
                switch (e.Attribute("type").Value)
                {
                    case "float": digits = "2"; break;
                    case "Temperature": desc = "°C"; digits = "1"; break;
                };

                return "echo \"insert into counter_name (device_id, counter_id, name, unit, digits, description) VALUES (\\\"$DEVICE_ID\\\", \\\"" + crc + "\\\", \\\"" + name + "\\\", \\\"" + desc + "\\\", \\\"" + digits + "\\\", \\\"" + name + "\\\")\" | mysql -u root -pDB_PASSWORD koleje";
            }));

            // Script lines are joined with "\n" and encoded as windows-1250, unlike the other text
            // files written here.
            File.WriteAllText(dirBuild + Path.DirectorySeparatorChar + "history_on_server.sh", String.Join("\n", id.ToArray()), Encoding.GetEncoding("windows-1250"));

            // history.cfg and IP.cfg take their values from the _Hist... and _IP_... settings,
            // written as read; FTPPort is fixed.
            File.WriteAllText(dirSystem + "history.cfg", "Enabled=" + histen + Environment.NewLine + "DeviceId=" + histid + Environment.NewLine + "ServerAddr=" + histsertip + Environment.NewLine + "ServerPort=" + histsertp + Environment.NewLine);
            File.WriteAllText(dirSystem + "IP.cfg", "Addr=" + ip + Environment.NewLine + "Mask=" + mask + Environment.NewLine + "Gate=" + gate + Environment.NewLine + "FTPPort=8001" + Environment.NewLine);

            // pc_settings.cfg is created only when it is absent, so local edits survive repeated
            // exports.
            if (!File.Exists(dirSystem + "pc_settings.cfg")) File.WriteAllText(dirSystem + "pc_settings.cfg", "//MyCom1=COM256" + Environment.NewLine + "//DW_over_ethernet_enabled=1" + Environment.NewLine + "//DW_over_ethernet_addr=203.0.113.12" + Environment.NewLine + "network_adapter_number=0\t// configuration of lwip" + Environment.NewLine);


            // Command files for the unit's SD card; the text of each describes how its command is
            // triggered.
            File.WriteAllText(dirCmdLib + "cmd_erase_eeprom_dri", "- file purpose is to erase eeprom dri memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_erase_eeprom_err", "- file purpose is to erase eeprom err memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_erase_eeprom_log", "- file purpose is to erase eeprom log memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_erase_eeprom_param", "- file purpose is to erase eeprom param memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_erase_eeprom_zram", "- file purpose is to erase eeprom zram memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_erase_flash", "- file purpose is to erase flash memory during starting of unit" + Environment.NewLine + "- copy file to root of SD card and restart unit to trigger command" + Environment.NewLine + "- unit deletes file from root of SD card during processing of command" + Environment.NewLine);
            File.WriteAllText(dirCmdLib + "cmd_restart", "- file purpose is to restart unit" + Environment.NewLine + "- copy file to root of SD card with FTP to trigger command" + Environment.NewLine + "- unit restarts during copying of file to SD card" + Environment.NewLine);

            #endregion File history.txt

            // struct.lst starts with the info header, followed by the driver table lines and then
            // the driver, device and room items with their flash addresses.
            var structList = new List<string>();
            structList.Add(fileInfoLong);

            // Header size: ten 4-byte fields. The check below throws if the header actually built
            // has a different length.
            int idAndSignLength = 40;

            List<byte> fileInfoBytes = Encoding.UTF8.GetBytes(fileInfo).ToList();
            // The info text is padded with zero bytes to a multiple of 4: 83 bytes get (4 - 3) % 4
            // = 1 extra byte, and 84 bytes get (4 - 0) % 4 = 0.
            long fileInfoGap = (4 - fileInfoBytes.Count % 4) % 4;
            fileInfoBytes.AddRange(new byte[fileInfoGap]);

            // Header offsets count from the start of the image, while listing addresses add
            // _FlashOrigin. Example: 84 info bytes give id2bus = 40 + 84 = 124, so with two
            // drivers the first driver structure starts at flash origin + 124 + 8.
            int id2content = idAndSignLength;
            int idLength = fileInfoBytes.Count;
            int id2bus = id2content + idLength;
            int flashOrigin = GetSystemVariable("_FlashOrigin");
            long textOffset = flashOrigin + id2bus;
            // textOffset steps through absolute flash addresses for the listing; textDris points
            // at the structure that the next table entry refers to.
            long textDris = textOffset + driverTable.Count * 4;             //offset to first struct

            var drvTable = new List<byte>();
            // Each table entry is the 4-byte absolute flash address of one driver structure.
            // Adding each recorded Size in turn walks through driversData, which is why
            // driverTable and flashListDriver come from the same ordered pass.
            foreach (DriverTableItem dti in driverTable)
            {
                var ba = ToolFunc.GetBytes(textDris, 4);
                structList.Add(string.Format("{0}| {1,-22} ; {2}", textOffset.ToString("X8"), ToolFunc.BytesToHexString(ba, ""), dti.Name));
                drvTable.AddRange(ba);
                textDris += dti.Size;
                textOffset += 4;
            }

            structList.Add("");
            List<byte> driversData = new List<byte>();
            // Blank markers give empty listing lines; their BinaryData is still added and counted,
            // like any other item.
            foreach (DriverStructItem dsi in flashListDriver)
            {
                structList.Add(dsi.IsBlank ? "" : string.Format("{0}| {1,-22} ; {2}", textOffset.ToString("X8"), dsi.HexBinary, dsi.Text));
                driversData.AddRange(dsi.BinaryData);
                textOffset += dsi.BinaryData.Length;
            }

            // Device records follow the drivers directly, with no alignment step between the two
            // sections.
            List<byte> devicesData = new List<byte>();
            foreach (DriverStructItem dsi in flashListDevice)
            {
                structList.Add(dsi.IsBlank ? "" : string.Format("{0}| {1,-22} ; {2}", textOffset.ToString("X8"), dsi.HexBinary, dsi.Text));
                devicesData.AddRange(dsi.BinaryData);
                textOffset += dsi.BinaryData.Length;
            }

            structList.Add("");

            byte[] mod4gaprooms = new byte[0];

            // Rooms start on a 4-byte aligned absolute address. Because textOffset includes
            // _FlashOrigin, the alignment applies to the final address: an offset ending in 126
            // gets 2 gap bytes.
            if (textOffset % 4 != 0)
            {
                var target = textOffset; 
                while (++target % 4 != 0);
                mod4gaprooms = new byte[target - textOffset];
                structList.Add(string.Format("{0}| {1,-22} ; {2}", textOffset.ToString("X8"), ToolFunc.BytesToHexString(mod4gaprooms, ""), "<mod4 gap>"));
                textOffset += mod4gaprooms.Length;
            }

            // Room records are already padded to multiples of 4 by WriteRoomStructure, so each
            // stays aligned after this gap.
            List<byte> roomsData = new List<byte>();
            foreach (DriverStructItem dsi in flashListRoom)
            {
                structList.Add(dsi.IsBlank ? "" : string.Format("{0}| {1,-22} ; {2}", textOffset.ToString("X8"), dsi.HexBinary, dsi.Text));
                roomsData.AddRange(dsi.BinaryData);
                textOffset += dsi.BinaryData.Length;
            }

            //***prepare header***
            long driverTableSize = drvTable.Count;
            // The offsets chain the sections in the order they are appended below: devices after
            // the info text, table and drivers; rooms after the devices and the gap; history after
            // the rooms. Each size is the byte count of its section.
            long devicesOffset = id2bus + driverTableSize + driversData.Count;
            long devicesSize = devicesData.Count;
            long roomsOffset = devicesOffset + devicesSize + mod4gaprooms.Length;
            long roomsSize = roomsData.Count;
            long historyOffset = roomsOffset + roomsSize;
            long historySize = historyBytes.Count;

            // Header fields in order: content offset, content size, driver table offset, driver
            // table size, then offset and size for devices, rooms and history.
            List<byte> idAndSign = new List<byte>();
            idAndSign.AddRange(ToolFunc.GetBytes(id2content, 4));      //content offset
            idAndSign.AddRange(ToolFunc.GetBytes(idLength, 4));        //size of content
            idAndSign.AddRange(ToolFunc.GetBytes(id2bus, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(driverTableSize, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(devicesOffset, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(devicesSize, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(roomsOffset, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(roomsSize, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(historyOffset, 4));
            idAndSign.AddRange(ToolFunc.GetBytes(historySize, 4));      	//size of history

            // Guards that the header really has idAndSignLength bytes, since that value was used
            // as the content offset.
            if (idAndSign.Count != idAndSignLength) throw new Exception("Never");

            // The append order here must match the offsets computed above.
            var finalFlashStructure = new List<byte>();
            
            finalFlashStructure.AddRange(idAndSign);
            finalFlashStructure.AddRange(fileInfoBytes);
            finalFlashStructure.AddRange(drvTable);
            finalFlashStructure.AddRange(driversData);
            finalFlashStructure.AddRange(devicesData);
            finalFlashStructure.AddRange(mod4gaprooms);
            finalFlashStructure.AddRange(roomsData);
            finalFlashStructure.AddRange(historyBytes);

            // ToolFunc.ConvertFileToBCR packs the image, and the same packet goes to the build
            // directory and to the SD card archive directory.
            var flashPacket = ToolFunc.ConvertFileToBCR(finalFlashStructure);
            File.WriteAllBytes(dirBuild + "struct.bcr", flashPacket);
            File.WriteAllBytes(dirArch + "struct.bcr", flashPacket);

            File.WriteAllLines(dirBuild + Path.DirectorySeparatorChar + "struct.lst", structList.ToArray());

            // EEPROM listing: each driver with EEPROM and its start address, in level order.
            var eepromLst = new List<string>();
            eepromLst.Add(fileInfoLong);
            eepromLst.AddRange(Solution.Levels
                .SelectMany(l => l.Components)
                .Where(kc => kc.Properties.Class == ComponentClass.Driver && kc.EepromSize > 0)
                .Select(kc => string.Format("{0}| {1}", kc.Base.EepromAddress.ToString("X8"), kc.Name)));

            File.WriteAllLines(dirBuild + Path.DirectorySeparatorChar + "eeprom.lst", eepromLst.ToArray());

            // The RAM listing joins driver, device and room lines in the order they were
            // generated.
            var ramLst = new List<string>();
            ramLst.Add(fileInfoLong);
            ramLst.AddRange(ramListDriver);
            ramLst.AddRange(ramListDevice);
            ramLst.AddRange(ramListRoom);

            File.WriteAllLines(dirBuild + Path.DirectorySeparatorChar + "ram.lst", ramLst.ToArray());
                        
            // Flash usage is measured on the unpacked image. A missing _FlashCapacity gives
            // int.MaxValue, so a small image reports 0 percent.
            var flashCapacity = GetSystemVariable("_FlashCapacity", int.MaxValue);

            var flashUsed = finalFlashStructure.Count;
            buildResult.FitInFlash = flashUsed <= flashCapacity;
            // Integer percentage: an image of 30000 bytes with a capacity of 65536 gives 3000000 /
            // 65536 = 45.
            buildResult.FlashUsed = 100 * flashUsed / flashCapacity;

            // The identifier counts as set only when it is non-empty and differs from the exact
            // string compared here.
            buildResult.HasIdentifierSet = !string.IsNullOrEmpty(Solution.UniqueIdentifier) && Solution.UniqueIdentifier != "0000000000";
        }

        /// <summary>
        /// Counts devices per component file across all buses and prices them from the device price
        /// list. Each line's price is unit price times count, and AdditionalPrice is added once per
        /// file. A device that appears on two buses is counted twice.
        /// </summary>
        private XmlElement ListStatisticsToXmlElement(XmlDocument doc)
        {
            int count = 0;
            Dictionary<string, int> deviceDict = new Dictionary<string, int>();

            foreach (CydevioVariable buskb in Solution.ListTypeProviders("bus"))
            {
                List<CydevioComponent> groupcomponents = ListComponentsOnBus(buskb.FullName);

                foreach (CydevioComponent comp in groupcomponents)
                {
                    if (comp.Properties.Class == ComponentClass.Device)
                    {
                        // Components are grouped by Base.FileName, so instances built from the
                        // same file are counted together.
                        if (deviceDict.ContainsKey(comp.Base.FileName))
                        {
                            int num = deviceDict[comp.Base.FileName];
                            deviceDict[comp.Base.FileName] = ++num;
                        }
                        else
                        {
                            deviceDict.Add(comp.Base.FileName, 1);
                        }
                    }
                }
            }

            PriceList pl = new PriceList(Glob.PriceListFile);

            double additionalPrice = 0;
            double totalPrice = 0;

            XmlElement statistics = doc.CreateElement("statistics");

            foreach (string key in deviceDict.Keys)
            {
                int devcount = deviceDict[key];

                // A new CydevioComponent is constructed from the file name key to obtain the ID
                // and class UID used for the price lookup and the output.
                CydevioComponent compLoaded = new CydevioComponent(new Point(1, 1), key, 0);
                PriceListItem pli = pl.GetItemByClassUID(compLoaded.Properties.ClassUID);

                double price = pli.Price * devcount;
                // The additional price is per component file, not per instance.
                additionalPrice += pli.AdditionalPrice;
                totalPrice += price;

                XmlElement device = doc.CreateElement("device");

                XmlElement name = doc.CreateElement("name");
                name.InnerText = compLoaded.Properties.ID;
                device.AppendChild(name);

                XmlElement uid = doc.CreateElement("deviceuid");
                uid.InnerText = compLoaded.Properties.ClassUID.ToString();
                device.AppendChild(uid);

                XmlElement count2 = doc.CreateElement("count");
                count2.InnerText = devcount.ToString();
                device.AppendChild(count2);

                XmlElement price2 = doc.CreateElement("price");
                price2.InnerText = price.ToString();
                device.AppendChild(price2);

                statistics.AppendChild(device);

                count += devcount;
            }

            XmlElement totalcount = doc.CreateElement("totalcount");
            totalcount.InnerText = count.ToString();
            statistics.AppendChild(totalcount);

            XmlElement totalpr = doc.CreateElement("totalprice");
            totalpr.InnerText = totalPrice.ToString();
            statistics.AppendChild(totalpr);

            XmlElement additionalpr = doc.CreateElement("additional_price");
            additionalpr.InnerText = additionalPrice.ToString();
            statistics.AppendChild(additionalpr);

            return statistics;
        }

        private XmlElement ListStatisticsToXmlElementDrivers(XmlDocument doc)
        {
            int count = 0;
            // Groups drivers by file name and counts them. Sorting by class UID first fixes the
            // order of the groups, since GroupBy keeps the order of first appearance.
            var drivers = Solution.Levels.SelectMany(l => l.Components)
                .Where(c => c.Properties.Class == ComponentClass.Driver)
                .OrderBy(c => c.Properties.ClassUID)
                .GroupBy(c => c.Base.FileName, c => c)
                .ToDictionary(g => g.First().Base.FileName, g => g.Count());
            

            PriceList pl = new PriceList(Glob.PriceListFileDrivers);

            double additionalPrice = 0;
            double totalPrice = 0;

            XmlElement statisticsDrivers = doc.CreateElement("statisticsDrivers");

            foreach (string key in drivers.Keys)
            {
                int devcount = drivers[key];

                // The price lookup works as in ListStatisticsToXmlElement but uses the driver
                // price list.
                CydevioComponent compLoaded = new CydevioComponent(new Point(1, 1), key, 0);
                PriceListItem pli = pl.GetItemByClassUID(compLoaded.Properties.ClassUID);

                double price = pli.Price * devcount;
                additionalPrice += pli.AdditionalPrice;
                totalPrice += price;

                XmlElement device = doc.CreateElement("driver");

                XmlElement name = doc.CreateElement("name");
                name.InnerText = compLoaded.Properties.ID;
                device.AppendChild(name);

                XmlElement uid = doc.CreateElement("driveruid");
                uid.InnerText = compLoaded.Properties.ClassUID.ToString();
                device.AppendChild(uid);

                XmlElement count2 = doc.CreateElement("count");
                count2.InnerText = devcount.ToString();
                device.AppendChild(count2);

                XmlElement price2 = doc.CreateElement("price");
                price2.InnerText = price.ToString();
                device.AppendChild(price2);

                statisticsDrivers.AppendChild(device);

                count += devcount;
            }

            XmlElement totalcount = doc.CreateElement("totalcount");
            totalcount.InnerText = count.ToString();
            statisticsDrivers.AppendChild(totalcount);

            XmlElement totalpr = doc.CreateElement("totalprice");
            totalpr.InnerText = totalPrice.ToString();
            statisticsDrivers.AppendChild(totalpr);

            XmlElement additionalpr = doc.CreateElement("additional_price");
            additionalpr.InnerText = additionalPrice.ToString();
            statisticsDrivers.AppendChild(additionalpr);

            return statisticsDrivers;
        }

        /// <summary>
        /// Emits one bus element per bus provider, with its full name, provided type and bus
        /// address, and one device element for each Device on that bus.
        /// </summary>
        private XmlElement ListBusesToXmlElement(XmlDocument doc)
        {
            XmlElement buses = doc.CreateElement("buses");

            foreach (CydevioVariable kvbus in Solution.ListTypeProviders("bus"))
            {
                CydevioComponent comp = kvbus.Parent;
                CydevioVariable var = kvbus;

                XmlElement bus = doc.CreateElement("bus");

                XmlElement busname = doc.CreateElement("name");
                busname.InnerText = kvbus.FullName;
                bus.AppendChild(busname);

                XmlElement bustype = doc.CreateElement("type");
                bustype.InnerText = var.Attributes.Provides;
                bus.AppendChild(bustype);

                XmlElement val = doc.CreateElement("address");
                val.InnerText = var.Attributes.BusAddress.ToString();
                bus.AppendChild(val);

                // Membership comes from ListComponentsOnBus, so the provider itself is included
                // when it is BaseBus, but only members of class Device are written.
                List<CydevioComponent> groupcompts = ListComponentsOnBus(kvbus.FullName);

                foreach (CydevioComponent groupcomp in groupcompts)
                {
                    if (groupcomp.Properties.Class == ComponentClass.Device)
                    {
                        XmlElement device = doc.CreateElement("device");

                        XmlElement devicename = doc.CreateElement("name");
                        devicename.InnerText = groupcomp.Name;
                        device.AppendChild(devicename);

                        XmlElement deviceuid = doc.CreateElement("deviceuid");
                        deviceuid.InnerText = groupcomp.Properties.ClassUID.ToString();
                        device.AppendChild(deviceuid);

                        XmlElement deviceaddress = doc.CreateElement("address");
                        deviceaddress.InnerText = groupcomp.Base.Address.ToString();
                        device.AppendChild(deviceaddress);

                        // fulladdress shows the first three bytes of GetDeviceAddress, the two
                        // class UID bytes and the device address, joined with hyphens; the bus
                        // address byte is left out.
                        XmlElement deviceaddressfull = doc.CreateElement("fulladdress");
                        byte[] da = GetDeviceAddress(groupcomp.Name);
                        deviceaddressfull.InnerText = string.Format("{0}-{1}-{2}", da[0], da[1], da[2]);
                        device.AppendChild(deviceaddressfull);

                        bus.AppendChild(device);
                    }
                }

                buses.AppendChild(bus);

            }

            return buses;
        }

        /// <summary>
        /// Branch consumers: variables with Requires and branch type whose value equals the
        /// provider's full name.
        /// </summary>
        private List<CydevioVariable> ListVariablesOnBranch(string provname)
        {
            List<CydevioVariable> variables = new List<CydevioVariable>();

            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    foreach (string varnString in comp.Variables.Keys)
                    {
                        CydevioVariable var = comp.GetVariable(varnString);
                        if (var.Attributes.Requires != "" && var.ValueType.Name == "branch" && var.Value == provname) variables.Add(var);
                    }
                }
            }

            return variables;
        }

        /// <summary>
        /// Emits one branch element per branch provider, with its name, type and address, plus the
        /// driver components that consume it.
        /// </summary>
        private XmlElement ListBranchesToXmlElement(XmlDocument doc)
        {
            XmlElement branches = doc.CreateElement("branches");

            foreach (CydevioVariable kvbranch in Solution.ListTypeProviders("branch"))
            {
                CydevioComponent comp = kvbranch.Parent;
                CydevioVariable var = kvbranch;

                XmlElement branch = doc.CreateElement("branch");

                XmlElement branchname = doc.CreateElement("name");
                branchname.InnerText = kvbranch.FullName;
                branch.AppendChild(branchname);

                XmlElement branchtype = doc.CreateElement("type");
                branchtype.InnerText = var.Attributes.Provides;
                branch.AppendChild(branchtype);

                XmlElement val = doc.CreateElement("value");
                val.InnerText = var.Attributes.BranchAddress.ToString();
                branch.AppendChild(val);


                // Consumers are found by matching the provider's full name, so only references to
                // this exact provider are listed.
                List<CydevioVariable> listvars = ListVariablesOnBranch(kvbranch.FullName);

                foreach (CydevioVariable kv in listvars)
                {
                    CydevioComponent drv = kv.Parent;
                    if (drv.Properties.Class == ComponentClass.Driver)
                    {
                        XmlElement driver = doc.CreateElement("driver");

                        XmlElement drivername = doc.CreateElement("name");
                        drivername.InnerText = drv.Name;
                        driver.AppendChild(drivername);

                        XmlElement variable = doc.CreateElement("variable");
                        variable.InnerText = kv.Name;
                        driver.AppendChild(variable);

                        XmlElement driveruid = doc.CreateElement("driveruid");
                        driveruid.InnerText = drv.Properties.ClassUID.ToString();
                        driver.AppendChild(driveruid);

                        // Each driver's value is taken from the provider variable, so every driver
                        // under one branch shows the same branch address.
                        XmlElement driveraddress = doc.CreateElement("value");
                        driveraddress.InnerText = var.Attributes.BranchAddress.ToString();
                        driver.AppendChild(driveraddress);


                        branch.AppendChild(driver);
                    }
                }
                branches.AppendChild(branch);
            }

            return branches;
        }

        /// <summary>
        /// Lists each device with its provider variables, their info text and their connections.
        /// </summary>
        private XmlElement ListDevicesToXmlElement(XmlDocument doc)
        {
            XmlElement devices = doc.CreateElement("devices");

            foreach (CydevioLevel level in Solution.Levels)
            {
                foreach (CydevioComponent comp in level.Components)
                {
                    if (comp.Properties.Class == ComponentClass.Device)
                    {
                        XmlElement device = doc.CreateElement("device");

                        XmlElement devicename = doc.CreateElement("name");
                        devicename.InnerText = comp.Name;
                        device.AppendChild(devicename);

                        foreach (string varn in comp.Variables.Keys)
                        {
                            CydevioVariable var = comp.Variables[varn];

                            if (var.Attributes.Provides != string.Empty)
                            {
                                XmlElement provider = doc.CreateElement("provider");

                                XmlElement providername = doc.CreateElement("name");
                                providername.InnerText = var.Name;
                                provider.AppendChild(providername);

                                XmlElement providerinfo = doc.CreateElement("info");
                                providerinfo.InnerText = var.Info;
                                provider.AppendChild(providerinfo);

                                XmlElement providerconnection = doc.CreateElement("connection");
                                // The connection text comes from ToolFunc.GetHangsList for the
                                // provider's full name.
                                providerconnection.InnerText = ToolFunc.GetHangsList(Solution, var.FullName, false);
                                provider.AppendChild(providerconnection);

                                device.AppendChild(provider);
                            }
                        }

                        devices.AppendChild(device);
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Builds the report XML in memory: project metadata, export time, one element per level,
        /// statistics, buses, branches and devices. It saves this as report.xml in the build
        /// directory, transforms it with Glob.ReportXSLFile into report.html and deletes the XML.
        /// Any exception while loading, saving, transforming or deleting returns false.
        /// </summary>
        private bool GenerateDocumentation()
        {
            XmlDocument docRep = new XmlDocument();
            XmlDeclaration xmldecl = docRep.CreateXmlDeclaration("1.0", "utf-8", null);
            docRep.InsertBefore(xmldecl, docRep.DocumentElement);

            XmlElement documentation = docRep.CreateElement("documentation");
            docRep.AppendChild(documentation);

            XmlElement projectName = docRep.CreateElement("projectname");
            projectName.InnerText = Solution.Name;
            documentation.AppendChild(projectName);

            XmlElement author = docRep.CreateElement("author");
            author.InnerText = Solution.Author;
            documentation.AppendChild(author);

            XmlElement description = docRep.CreateElement("description");
            description.InnerText = Solution.Description;
            documentation.AppendChild(description);

            XmlElement generator = docRep.CreateElement("generator");
            generator.InnerText = Glob.GeneratorName;
            documentation.AppendChild(generator);

            XmlElement generatorVer = docRep.CreateElement("generatorversion");
            generatorVer.InnerText = string.Format("{0}.{1}", Glob.GeneratorVersionMajor, Glob.GeneratorVersionMinor);
            documentation.AppendChild(generatorVer);

            XmlElement rexportdatetime = docRep.CreateElement("exportdatetime");
            // LastExportDateTime holds ticks written by GenerateStructures; adding them to new
            // DateTime(), which starts at tick 0, rebuilds that moment.
            DateTime datetime = (new DateTime()).AddTicks(Solution.LastExportDateTime);
            rexportdatetime.InnerText = datetime.ToLongDateString() + " - " + datetime.ToShortTimeString();
            documentation.AppendChild(rexportdatetime);

            XmlElement levels = docRep.CreateElement("levels");
            foreach (CydevioLevel level in Solution.Levels) levels.AppendChild(level.ToXmlReportElement(docRep));
            documentation.AppendChild(levels);

            documentation.AppendChild(ListStatisticsToXmlElement(docRep));
            documentation.AppendChild(ListStatisticsToXmlElementDrivers(docRep));
            documentation.AppendChild(ListBusesToXmlElement(docRep));
            documentation.AppendChild(ListBranchesToXmlElement(docRep));
            documentation.AppendChild(ListDevicesToXmlElement(docRep));

            // Only the file steps are inside the try; an exception while building the XML above
            // propagates to the caller.
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(Glob.ReportXSLFile); //loads the XSL file

                string path = Solution.SolutionPath + Path.DirectorySeparatorChar + Glob.BuildDir + "report.xml"; //path to xml source file
                string path2 = Solution.SolutionPath + Path.DirectorySeparatorChar + Glob.BuildDir + "report.html";
                docRep.Save(path); //save the docRep as xml file
                // The intermediate report.xml is deleted only when the transform succeeds.
                xslt.Transform(path, path2);
                File.Delete(path);
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion Private functions
    }
}

/*
 * Builds a small saved project in a temp root and runs the designer's build chain on it: compile,
 * then address assignment, then export. Every compiler message goes into one list, which is used
 * for the failure text and the warning check. Each test then inspects the files written under SD
 * and build. xUnit creates a new instance per test, so each test starts with its own temp root and
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ObdeNia.Compiler;
using ObdeNia.Solution;
using Xunit;
using static Tests.TestProject;

namespace ObdeNia.Tests
{
    public class CompilerTests : IDisposable
    {
        /// <summary>
        /// Filled by the compiler steps through the messages.Add callback.
        /// </summary>
        private readonly List<CompilerMessage> messages = new List<CompilerMessage>();

        public CompilerTests()
        {
            TempFileSystem.Init();
        }

        public void Dispose()
        {
            TempFileSystem.Free();
        }


        /// <summary>A control unit, a device on its bus and a driver on its branch, saved.</summary>
        private static CydevioSolution NewProject()
        {
            // The folder is not created here; BuildAll creates it just before saving.
            string dir = Path.Combine(TempFileSystem.Root, "projects", "House");
            CydevioSolution sol = new CydevioSolution { Name = "House", SolutionPath = dir, UniqueIdentifier = "0123456789" };
            sol.AddLevel(new CydevioLevel("Ground", true, 0) { Parent = sol });
            sol.SetActiveLevel("Ground");
            Place(sol, "system.xml");
            // Place names the first two components "System" and "Input", so "System.Bus" and
            // "System.Branch" name the control unit's variables.
            Place(sol, "device.xml").GetVariable("Bus").Value = "System.Bus";
            Place(sol, "thermostat.xml").GetVariable("Branch").Value = "System.Branch";
            return sol;
        }

        /// <summary>MainForm's Build all: save, then compile, give addresses and export.</summary>
        private bool BuildAll(CydevioSolution sol)
        {
            Directory.CreateDirectory(sol.SolutionPath);
            Assert.True(sol.SaveToFile());
            // && stops the chain at the first step that returns false; messages from the steps
            // that did run stay in the list.
            return CydevioCompiler.Compile(sol, messages.Add)
                && CydevioCompiler.GiveAddress(sol, messages.Add)
                && CydevioCompiler.ExportBinary(sol, messages.Add);
        }

        [Fact]
        public void BuildAllWritesServerFilesStructuresAndReport()
        {
            CydevioSolution sol = NewProject();
            // A bus address with its high bit set, given by the component.
            sol.GetVariable("System.Bus").Attributes.DefBusAddress = 200;

            // The joined message descriptions become the assertion text if the build fails.
            Assert.True(BuildAll(sol), string.Join("; ", messages.Select(m => m.Description)));

            string sd = Path.Combine(sol.SolutionPath, "SD");
            string build = Path.Combine(sol.SolutionPath, "build");
            Assert.All(new[] { "server", "system", "arch", "file_cmd_lib", "web" }, d => Assert.True(Directory.Exists(Path.Combine(sd, d)), d));
            // The only device on the bus is given address 1.
            Assert.Equal(1, sol.GetComponentByName("Input").Base.Address);

            XElement input = XDocument.Load(Path.Combine(sd, "server", "data.xml")).Root.Elements("variable")
                .Single(e => e.Attribute("name").Value == "Input.Counter");
            Assert.Equal("device", input.Attribute("category").Value);
            Assert.Equal("2", input.Attribute("offset").Value);
            // Class id, device address 1 and bus address 200, from the low byte up.
            Assert.Equal(200L << 24 | 1 << 16 | sol.GetComponentByName("Input").Properties.ClassUID, long.Parse(input.Attribute("structure_id").Value));

            // RAM from _RamOrigin 4096: the driver's 8 bytes first, then the device.
            string ram = File.ReadAllText(Path.Combine(build, "ram.lst"));
            // 0x1004 is 4096 + 4, inside the driver's bytes 4096–4103.
            Assert.Contains("00001004|   4.1   Thermostat.Heating", ram);
            // The device then starts at 4104 (0x1008), and its counter at offset 2, the same
            // offset as in data.xml, lands on 0x100A.
            Assert.Contains("0000100A|   2     Input.Counter", ram);
            Assert.True(File.Exists(Path.Combine(build, "struct.bcr")));
            Assert.Contains("; Thermostat.Setpoint", File.ReadAllText(Path.Combine(build, "struct.lst")));
            Assert.Contains("Addr=192.168.1.10", File.ReadAllText(Path.Combine(sd, "system", "IP.cfg")));

            string report = File.ReadAllText(Path.Combine(build, "report.html"));
            Assert.Contains("Input module", report);
            Assert.Contains("System.Bus", report);
        }

        [Fact]
        public void BuildAllWritesPagesOfEachWebTree()
        {
            CydevioSolution sol = NewProject();
            Place(sol, "room.xml");
            Place(sol, "web_page.xml");
            var home = new WebTree.Node { Name = "Home", Room = "Room", IsLevel = WebTree.IsLevel.Yes, WebPages = new List<string> { "Page" } };
            string tree = WebTree.Serialize(new List<WebTree.Node> { home });
            // Two web trees with the same content are placed, so the output of a second tree
            // (page2.htm and web1/page1.htm) is checked alongside the first.
            Place(sol, "web_tree.xml").GetVariable("Tree").Value = tree;
            Place(sol, "web_tree.xml").GetVariable("Tree").Value = tree;

            Assert.True(BuildAll(sol), string.Join("; ", messages.Select(m => m.Description)));

            string web = Path.Combine(sol.SolutionPath, "SD", "web");
            string page = File.ReadAllText(Path.Combine(web, "page1.htm"));
            Assert.Contains("Lighting - Home", page);
            Assert.DoesNotContain("__", page);
            Assert.True(File.Exists(Path.Combine(web, "page2.htm")));
            Assert.Contains(".bottommenu_normal:hover", File.ReadAllText(Path.Combine(web, "datauri.css")));
            Assert.True(File.Exists(Path.Combine(web, "index.htm")));
            Assert.True(File.Exists(Path.Combine(web, "web1", "page1.htm")));
        }

        [Fact]
        public void TooSmallRamGivesWarning()
        {
            CydevioSolution sol = NewProject();
            // Capacity is set as text; with only "8" the build returns false.
            sol.GetVariable("System._RamCapacity").Value = "8";

            Assert.False(BuildAll(sol));
            // The expected description comes from the same Loc.W lookup with key cemOutOfRam, so
            // the check does not depend on language.
            Assert.Contains(messages, m => m.Type == CMType.Warning && m.Description == Loc.W("cemOutOfRam"));
        }
    }
}

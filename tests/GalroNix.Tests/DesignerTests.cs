/*
 * Tests the designer's forms and dialogs against a temporary file system. The constructor gives
 * each test a fresh temp root with a "test" folder, and Dispose closes every open form and frees
 * that root. Dialogs are shown without a modal loop and confirmed through PressOK. The results are
 * then read from the edited model objects (solution, level, grab) or from the files the dialogs
 * write. One test runs the built executable with /build under mono and checks its exit code and
 * standard output. Components are added to the active level through TestProject.Place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ObdeNia;
using ObdeNia.Compiler;
using ObdeNia.Solution;
using Xunit;
using static Tests.TestProject;

namespace GalroNix.Tests
{
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Per-test folder under the temp root; tests use it as the project folder and as the place
        /// where dialogs write their files.
        /// </summary>
        private string dir;

        public DesignerTests()
        {
            // Init must come first because Root is only used after it, to build the test folder
            // path.
            TempFileSystem.Init();
            dir = Path.Combine(TempFileSystem.Root, "test");
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The open forms are copied with ToList first, because disposing a form removes it
            // from Application.OpenForms and the live collection would change while it is being
            // enumerated. Otherwise forms opened by a test, such as MainForm's tool windows, would
            // stay open into the next test.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            TempFileSystem.Free();
        }

        /// <summary>
        /// Gives the solution one level, "Ground", and makes it active, so Place has an ActiveLevel
        /// to add components to.
        /// </summary>
        private static CydevioSolution NewSolution(string name, string path)
        {
            CydevioSolution sol = new CydevioSolution { Name = name, SolutionPath = path };
            sol.AddLevel(new CydevioLevel("Ground", true, 0) { Parent = sol });
            sol.SetActiveLevel("Ground");
            return sol;
        }


        /// <summary>Shows a dialog without a message loop and presses its OK button.</summary>
        private static DialogResult PressOK(Form dialog)
        {
            // Show instead of ShowDialog avoids a modal loop that would block the test.
            // PerformClick runs the OK handler synchronously, so DialogResult already holds what
            // that handler decided; a refused validation leaves it other than OK.
            dialog.Show();
            dialog.AcceptButton.PerformClick();
            return dialog.DialogResult;
        }

        [Fact]
        public void DesignerStartsWithToolWindowsAndBuildsProjectOfBuildSwitch()
        {
            TempFileSystem.Free(); // the form makes its own
            MainForm form = new MainForm();
            // Only visible forms are counted, so constructing MainForm alone must have shown the
            // three tool windows.
            var shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType()).ToList();
            Assert.Contains(typeof(ToolBoxWindow), shown);
            Assert.Contains(typeof(ObjectInspectorWindow), shown);
            Assert.Contains(typeof(VariablesWindow), shown);

            string path = Path.Combine(TempFileSystem.Root, "House");
            Directory.CreateDirectory(path);
            CydevioSolution sol = NewSolution("House", path);
            sol.UniqueIdentifier = "0123456789";
            Place(sol, "system.xml");
            Place(sol, "device.xml").GetVariable("Bus").Value = "System.Bus";
            // The child process reads the project from disk, so the solution has to be saved
            // before each BuildSwitch call.
            Assert.True(sol.SaveToFile());

            string output;
            Assert.Equal(0, BuildSwitch(Path.Combine(path, "House.cydevio"), out output));
            Assert.Contains("Request\t\t\t", output);
            Assert.True(File.Exists(Path.Combine(path, "SD", "server", "data.xml")));

            // The only change between the two builds is this identifier. With it, the same command
            // exits with 1 and prints an error line.
            sol.UniqueIdentifier = "0000000000";
            Assert.True(sol.SaveToFile());
            Assert.Equal(1, BuildSwitch(Path.Combine(path, "House.cydevio"), out output));
            Assert.Contains("Error\t", output);
        }

        /// <summary>Runs GalroNix.exe /build as a user does; returns its exit code.</summary>
        private static int BuildSwitch(string file, out string output)
        {
            // Runs from the test base directory, so GalroNix.exe must sit beside the test
            // assembly. The file path is quoted so that folders with spaces stay one argument.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "GalroNix.exe /build \"" + file + "\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Output is read to the end before WaitForExit; waiting first can deadlock once
                // the child fills the redirected pipe buffer.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void NewProjectTakesNameFolderAndTemplateFromDialog()
        {
            // The template shipped in templates/ beside the executable.
            NewProjectDialog npd = new NewProjectDialog();
            // Single also asserts that exactly one template is listed.
            ListViewItemTemplate item = (ListViewItemTemplate)npd.listViewTemplates.Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "Basic", "A control unit and a room on one level" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal(Glob.TemplatePath + "Basic.cydevio", item.FileName);

            npd.editProjectPath.Text = dir;
            // The surrounding spaces test that the dialog trims the name; ProjectPath is expected
            // as dir/House.
            npd.editProjectName.Text = " House ";
            Assert.Equal(DialogResult.OK, PressOK(npd));
            Assert.Equal(Path.Combine(dir, "House"), npd.ProjectPath);

            // As MainForm makes it: the template loaded, then renamed and moved to the new folder.
            CydevioSolution sol = new CydevioSolution();
            sol.LoadFromFile(item.FileName, false);
            sol.Name = npd.ProjectName;
            sol.SolutionPath = npd.ProjectPath;
            // The folder is created before saving; the file is then written as House.cydevio
            // inside it, named after Name.
            Directory.CreateDirectory(sol.SolutionPath);
            Assert.True(sol.SaveToFile());
            Assert.True(File.Exists(Path.Combine(dir, "House", "House.cydevio")));
            Assert.Equal(new[] { "System", "Room" }, sol.ActiveLevel.Components.Select(c => c.Name));
        }

        [Fact]
        public void ComponentDialogRefusesTextForNumberAndKeepsOldValue()
        {
            MainForm.ActualSolution = NewSolution("House", dir);
            CydevioComponent text = Place(MainForm.ActualSolution, "text.xml");
            ComponentDialogAr dialog = new ComponentDialogAr(text, false, false);
            dialog.Show();
            // Controls searches nested containers, since the variable controls need not be direct
            // children of the dialog. Controls without a Variable are skipped before the name is
            // compared.
            ObdeNia.UI.VariableControl align = Controls(dialog).OfType<ObdeNia.UI.VariableControl>().Single(c => c.Variable != null && c.Variable.Name == "Align");
            align.Text = "abc";

            // The refusal is told in a message box; it is closed from its own message loop.
            Timer closer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks on the UI thread, so every 200 ms it runs inside the
            // message box's own loop and closes every modal form. Meanwhile PerformClick stays
            // blocked until that box is gone.
            closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            closer.Start();
            dialog.AcceptButton.PerformClick();
            closer.Dispose();

            // Once the text is refused, the dialog is not confirmed, the field is marked pink and
            // the variable still holds its old "0".
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(Color.Pink, align.BackColor);
            Assert.Equal("0", text.GetVariable("Align").Value);
        }

        /// <summary>
        /// Depth-first, lazy walk of the control tree: each child is yielded before its own
        /// descendants.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [Fact]
        public void LevelDialogWritesLevelOnOkOnly()
        {
            CydevioLevel level = new CydevioLevel("Ground", true, 0);
            LevelDialog cancelled = new LevelDialog(level);
            cancelled.editLevelName.Text = "Attic";
            // Closing without OK must leave the level unchanged.
            cancelled.Close();
            Assert.Equal("Ground", level.Name);

            LevelDialog dialog = new LevelDialog(level);
            dialog.editLevelName.Text = "Cellar";
            dialog.checkVisible.Checked = false;
            dialog.editWidth.Value = 800;
            dialog.editHeight.Value = 400;
            dialog.panelColor.BackColor = Color.Red;
            dialog.editWallpaper.Text = "plan.png";
            Assert.Equal(DialogResult.OK, PressOK(dialog));

            // The dialog writes into the same level object it was given, not a copy.
            Assert.Same(level, dialog.level);
            Assert.Equal("Cellar", level.Name);
            Assert.False(level.IsVisible);
            Assert.Equal(new Size(800, 400), level.Size);
            // Compared through ToArgb, because Color equality also compares whether a color is
            // named, so a stored unnamed red would not equal Color.Red.
            Assert.Equal(Color.Red.ToArgb(), level.BgColor.ToArgb());
            Assert.Equal("plan.png", level.Wallpaper);
        }

        [Fact]
        public void GrabSaveDialogSavesGrabAndListsItForToolBox()
        {
            // The grab paths point into the temp folder so the shared grabs config is not changed.
            // The copy must happen before GrabsConfFile is reassigned, since it reads the original
            // path.
            Glob.GrabsPath = dir + Path.DirectorySeparatorChar;
            File.Copy(Glob.GrabsConfFile, Path.Combine(dir, "grabs.xml"));
            Glob.GrabsConfFile = Path.Combine(dir, "grabs.xml");
            CydevioSolution sol = NewSolution("House", dir);
            ComponentsGrab grab = new ComponentsGrab();
            grab.LoadList(new List<CydevioComponent> { Place(sol, "room.xml") });

            GrabSaveDialog dialog = new GrabSaveDialog(grab);
            // The category the dialog proposes comes from the grabbed room, and it is then
            // replaced by a new one, "Mine".
            Assert.Equal("Rooms", dialog.comboCategory.Text);
            dialog.editGrabName.Text = "Kitchen";
            dialog.editGrabInfo.Text = "A room with a stove";
            dialog.comboCategory.Text = "Mine";
            Assert.Equal(DialogResult.OK, PressOK(dialog));

            // The dialog must have added a category titled "Mine" whose file entry names the saved
            // grab. The grab is reloaded through GrabsPathFileName, which resolves against the
            // redirected GrabsPath.
            XElement category = XDocument.Load(Glob.GrabsConfFile).Root.Elements("category").Single(c => (string)c.Attribute("title") == "Mine");
            Assert.Equal("Kitchen.grab", category.Element("file").Value);
            ComponentsGrab saved = new ComponentsGrab();
            saved.LoadFromFile(ComponentsGrab.GrabsPathFileName("Kitchen.grab"));
            Assert.Equal("A room with a stove", saved.Info);
            Assert.Equal("Room", saved.Components.Single().Name);
        }

        [Fact]
        public void AuthenticationFileDecodesBackToUserAndPassword()
        {
            AsistentAuthenticationDialog dialog = new AsistentAuthenticationDialog();
            dialog.editUserName.Text = "owner";
            dialog.editPassword.Text = "s3cret";
            string file = Path.Combine(dir, "auth.txt");
            // Round trip: the file SaveToFile writes must give back the same name and password
            // through ToolFunc.DirectAsistentDecode.
            dialog.SaveToFile(file);

            string name, pass;
            ToolFunc.DirectAsistentDecode(File.ReadAllText(file), out name, out pass);
            Assert.Equal("owner", name);
            Assert.Equal("s3cret", pass);
        }

        [Fact]
        public void WebConfigurationEditsSpaceWithPagePerTechnology()
        {
            string tree = WebTree.Serialize(new List<WebTree.Node> { new WebTree.Node { Name = "Home", Room = "Room" } });
            // The dialog gets the serialized tree plus the room names and page names it may offer.
            WebConfigurationDialog dialog = new WebConfigurationDialog(tree, new List<string> { "Room" }, new List<string> { "Page" });
            dialog.Show();
            dialog.treeViewSpaces.SelectedNode = dialog.treeViewSpaces.Nodes[0];
            dialog.editName.Text = "Hall";

            // Result already reflects the edited name without OK being pressed. The room is kept,
            // and the space holds one empty page entry.
            WebTree.Node space = WebTree.Deserialize(dialog.Result).Single();
            Assert.Equal("Hall", space.Name);
            Assert.Equal("Room", space.Room);
            Assert.Equal(new[] { "" }, space.WebPages);
        }
    }
}

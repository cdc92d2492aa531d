using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CydevioAsistent.History;
using CydevioAsistent.Net;
using HouseStandIn;
using ObdeNia;
using ObdeNia.Compiler;
using ObdeNia.Solution;
using Tests;
using Xunit;

namespace CydevioAsistent.Tests
{
    /// <summary>
    /// The assistant's connection against the stand-in house, which serves the SD folder of a
    /// project built as the designer builds it.
    /// </summary>
    public partial class HouseConnectionTests : IDisposable
    {
        private readonly string proj;
        private readonly HouseServer server;
        private readonly CydevioHouse house;
        private readonly CydevioSolution sol;

        public HouseConnectionTests()
        {
            TempFileSystem.Init();
            string path = Path.Combine(TempFileSystem.Root, "House");
            proj = Path.Combine(path, "SD", "web", "proj");
            Directory.CreateDirectory(path);
            // The build needs this identifier; a designer test shows that "0000000000" makes the
            // build exit with an error.
            sol = new CydevioSolution { Name = "House", SolutionPath = path, UniqueIdentifier = "0123456789" };
            sol.AddLevel(new CydevioLevel("Ground", true, 0) { Parent = sol });
            sol.SetActiveLevel("Ground");
            TestProject.Place(sol, "system.xml");
            // Binding the device's Bus to System.Bus puts it on the control unit's bus.
            TestProject.Place(sol, "device.xml").GetVariable("Bus").Value = "System.Bus";
            Assert.True(sol.SaveToFile());
            // As the designer's Build All does it.
            Action<CompilerMessage> msg = m => { };
            Assert.True(CydevioCompiler.Compile(sol, msg) && CydevioCompiler.GiveAddress(sol, msg) && CydevioCompiler.ExportBinary(sol, msg));

            // Port 0 lets the system pick a free port; it is released at once so the house server
            // can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The credentials are encoded as the assistant encodes them, so the right user and
            // password authenticate.
            server = new HouseServer(Path.Combine(path, "SD"), port, ToolFunc.DirectAsistentEncode("owner", "secret"), false);
            server.Start();

            // The connection posts its events to the creating thread's context; xunit's own one
            // could wait for a free test thread while this one waits for the event.
            SynchronizationContext.SetSynchronizationContext(null);
            // The house folder differs from the project folder, so the download compares two
            // separate copies.
            house = new CydevioHouse { Name = "House", Directory = Path.Combine(TempFileSystem.Root, "house"), Address = "127.0.0.1:" + port, User = "owner", Password = "secret", DirectMode = true };
            house.HouseConnection = new DirectHouseConnection(house);
        }

        public void Dispose()
        {
            server.Stop();
            TempFileSystem.Free();
        }

        /// <summary>
        /// Subscribes before calling, so an event raised during the call is not missed. Fails the
        /// test after 20 s without the event.
        /// </summary>
        private static T Wait<T>(Action<DirectHouseConnection.OperationDelegate> subscribe, Action call) where T : OperationEventArgs
        {
            T args = null;
            ManualResetEvent done = new ManualResetEvent(false);
            subscribe((o, e) => { args = (T)e; done.Set(); });
            call();
            Assert.True(done.WaitOne(20000));
            return args;
        }

        /// <summary>
        /// With onlyChanges false, the reply holds every variable; with true, only those changed
        /// since this client's previous poll.
        /// </summary>
        private Dictionary<string, string> Poll(bool onlyChanges)
        {
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<VariableListEventArgs>(h => c.OnVariableListReceived += h, () => c.GetVariablesList(onlyChanges));
            Assert.Equal(OperationStatus.Passed, args.OperationStatus);
            return args.ReceivedVariables;
        }

        [Fact]
        public void OpenHouseDownloadsBothFiles()
        {
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<OperationEventArgs>(h => c.OnHouseSessionInitialized += h, c.InitHouseSession);

            Assert.Equal(OperationStatus.Passed, args.OperationStatus);
            foreach (string file in new[] { "project.cydevio", "data.xml" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(proj, file)), File.ReadAllBytes(Path.Combine(house.Directory, file)));
        }

        [Fact]
        public void PollAllThenChangesOnly()
        {
            var data = XDocument.Load(Path.Combine(proj, "data.xml")).Root.Elements("variable");
            // The first full poll must match data.xml exactly.
            Assert.Equal(data.ToDictionary(e => (string)e.Attribute("name"), e => (string)e.Attribute("value")), Poll(false));
            string error;
            Assert.True(house.HouseConnection.SetVariableNoThread("Input.Counter", "5", out error));
            // The service dialog's names= read does not count as this client's previous call.
            house.HouseConnection.ReceiveComponentVariablesDirect(sol.ActiveLevel.Components.Last());

            Assert.Equal(new Dictionary<string, string> { { "Input.Counter", "5" } }, Poll(true));
            // Nothing changed since the previous poll, so the reply is empty.
            Assert.Empty(Poll(true));
        }

        [Fact]
        public void SetValueIsEchoed()
        {
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<VariableSentEventArgs>(h => c.OnVariableProcessed += h, () => c.SetVariable("Input.Counter", "7"));

            Assert.Equal(OperationStatus.Passed, args.OperationStatus);
            Assert.Equal("7", args.ReceivedValue);
        }

        [Fact]
        public void HistoryAfterTwoSetsThroughServerCommand()
        {
            // With DirectMode off, history goes through a server command.
            house.DirectMode = false;
            string error;
            house.HouseConnection.SetVariableNoThread("Input.Counter", "3", out error);
            house.HouseConnection.SetVariableNoThread("Input.Counter", "4", out error);

            List<DateTime> timestamps;
            List<double> values;
            HistoryQuery query = new HistoryQuery { VariableName = "Input.Counter", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            HistoryResponse response = new HistoryManager(house.HouseConnection).GetVariableHistory(query, out timestamps, out values);

            Assert.True(response.Status);
            Assert.Equal(new double[] { 3, 4 }, values);
            // Both sets must have been logged within the last minute.
            Assert.Equal(2, timestamps.Count(t => (DateTime.Now - t).TotalMinutes < 1));
        }

        [Fact]
        public void HistoryReplyIsKeptWhenReplyOfAnotherGraphFollowsIt()
        {
            house.DirectMode = false;
            DirectHouseConnection c = house.HouseConnection;
            // A second graph sends the same request as soon as the first reply is in.
            int replies = 0;
            c.OnCommandProceed += (o, e) =>
            {
                ServerCommand first = ((CommandEventArgs)e).Command;
                // Only the first reply sends the second request, so replies cannot chain forever.
                // Interlocked is used because replies may arrive on different threads.
                if (Interlocked.Increment(ref replies) == 1)
                    c.ProceedCommand(new ServerCommand(first.Command) { Parameters = new Dictionary<string, string>(first.Parameters) });
            };
            HistoryQuery query = new HistoryQuery { VariableName = "Input.Counter", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            List<DateTime> timestamps;
            List<double> values;
            // GetVariableHistory blocks until its reply, so it runs on a task that the test can
            // time out.
            var history = System.Threading.Tasks.Task.Run(() => new HistoryManager(c).GetVariableHistory(query, out timestamps, out values));

            Assert.True(history.Wait(10000));
            Assert.True(history.Result.Status);
        }

        [Fact]
        public void GraphClosedWhileLoadingClosesWhenLoadEnds()
        {
            house.DirectMode = false;
            bool closed = false;
            // The dialog needs its own STA thread with a message loop. It is a background thread,
            // so a dialog that never closes cannot keep the test process alive.
            Thread ui = new Thread(() =>
            {
                GraphDialog graph = new GraphDialog(house, sol.GetVariable("Input.Counter"));
                StatusStrip status = (StatusStrip)graph.Controls.Find("statusStripMain", true).Single();
                // The user closes the dialog as soon as it tells that it is loading.
                status.Items["lblStatus"].TextChanged += (o, e) => graph.BeginInvoke((MethodInvoker)graph.Close);
                graph.FormClosed += (o, e) => closed = true;
                Application.Run(graph);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            // Application.Run returns only once the form is closed, so the join also proves the
            // close.
            Assert.True(ui.Join(20000));
            Assert.True(closed);
        }

        [Fact]
        public void DirectModeSetInSettingsReachesOpenHouseThatSendsCalendarsAsJson()
        {
            // Frees the port so the direct server can listen on the house's address.
            server.Stop();
            // Two levels above proj is the same SD folder the fixture server serves.
            HouseServer direct = new HouseServer(Path.Combine(proj, "..", ".."), new Uri("http://" + house.Address).Port, ToolFunc.DirectAsistentEncode("owner", "secret"), true);
            direct.Start();
            house.DirectMode = false;
            // The connection is made with DirectMode off, so direct mode can only reach it through
            // the dialog.
            house.HouseConnection = new DirectHouseConnection(house);
            Directory.CreateDirectory(house.Directory);
            // Keeps the dialog's Save away from the real settings file.
            WorkspaceSettings.SettingsFile = Path.Combine(TempFileSystem.Root, "settings.config");
            SettingsDialog settings = new SettingsDialog(null, house);
            ((System.Windows.Forms.CheckBox)settings.Controls.Find("checkDirectMode", true).Single()).Checked = true;
            settings.Show();
            settings.AcceptButton.PerformClick();

            // As MainForm reads the calendars it polls.
            CalendarLibrary calendars = new CalendarLibrary();
            // The connection's own mode picks the calendar format, so a JSON reply is read only if
            // the dialog switched it.
            calendars.ExtractCalendar("_CALENDAR_03", Poll(false)["_CALENDAR_03"], house.HouseConnection._directMode);
            direct.Stop();
            settings.Dispose();

            Assert.EndsWith("03", calendars.GetCalendar(3).CStyleName);
        }

        [Fact]
        public void WrongPasswordIsUnauthorized()
        {
            // Changed after the connection was made, so the connection has to read the password
            // when the session starts.
            house.Password = "wrong";
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<OperationEventArgs>(h => c.OnHouseSessionInitialized += h, c.InitHouseSession);

            Assert.Equal(OperationStatus.Failed, args.OperationStatus);
            Assert.Equal(CommunicationError.UnAuthorized, ((HouseServerException)args.Exception).CommunicationError);
        }

        [Fact]
        public void HouseKeepsGroupsAndGraphSettings()
        {
            CydevioVariable counter = sol.GetVariable("Input.Counter");
            house.ReplaceGroup(null, new GraphGroup { Title = "Counters", Variables = { counter } });
            VariableGraphSetting setting = house.GetVaribleGraphSetting(counter);
            setting.Title = "Count";
            house.SetVariableGraphSettings(counter, setting);

            // Loads from disk, so groups, graph settings and password must have been written by
            // the setters above.
            CydevioHouse loaded = CydevioHouse.Load(house.Directory);
            loaded.FullLoad(sol);
            Assert.Equal("secret", loaded.Password);
            // FullLoad has to resolve the group's variable to the solution's own object, not to a
            // copy.
            Assert.Same(counter, loaded.GraphGroups.Single().Variables.Single());
            Assert.Equal("Count", loaded.GetVaribleGraphSetting(counter).Title);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CydevioAsistent.History;
using CydevioAsistent.Net;
using HouseStandIn;
using ObdeNia;
using ObdeNia.Solution;
using Xunit;

namespace CydevioAsistent.Tests
{
    /// <summary>
    /// The assistant's connection against the stand-in house, which serves an SD folder laid out
    /// as the designer's build leaves it.
    /// </summary>
    public class HouseConnectionTests : IDisposable
    {
        private readonly string proj;
        private readonly HouseServer server;
        private readonly CydevioHouse house;

        public HouseConnectionTests()
        {
            TempFileSystem.Init();
            proj = Path.Combine(TempFileSystem.Root, "SD", "web", "proj");
            Directory.CreateDirectory(proj);
            CydevioSolution sol = new CydevioSolution { Name = "House", SolutionPath = TempFileSystem.Root };
            sol.AddLevel(new CydevioLevel("Ground", true, 0) { Parent = sol });
            sol.SetActiveLevel("Ground");
            Assert.True(sol.SaveToFile(Path.Combine(proj, "project.cydevio")));
            File.WriteAllText(Path.Combine(proj, "data.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><data>"
                + "<variable name=\"Room1.Temperature\" category=\"room\" value=\"21.5\" type=\"float\" access=\"PUS\" structure_id=\"0\" offset=\"0\" />"
                + "<variable name=\"Room1.Light\" category=\"room\" value=\"0\" type=\"bool\" access=\"PUS\" structure_id=\"0\" offset=\"4\" /></data>");

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = new HouseServer(Path.Combine(TempFileSystem.Root, "SD"), port, ToolFunc.DirectAsistentEncode("owner", "secret"));
            server.Start();

            // Events go to the creating thread's context; the test thread has none of its own.
            SynchronizationContext.SetSynchronizationContext(null);
            house = new CydevioHouse { Name = "House", Directory = Path.Combine(TempFileSystem.Root, "house"), Address = "127.0.0.1:" + port, User = "owner", Password = "secret", DirectMode = true };
            house.HouseConnection = new DirectHouseConnection(house);
        }

        public void Dispose()
        {
            server.Stop();
            TempFileSystem.Free();
        }

        private static T Wait<T>(Action<DirectHouseConnection.OperationDelegate> subscribe, Action call) where T : OperationEventArgs
        {
            T args = null;
            ManualResetEvent done = new ManualResetEvent(false);
            subscribe((o, e) => { args = (T)e; done.Set(); });
            call();
            Assert.True(done.WaitOne(20000));
            return args;
        }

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
            Assert.Equal(new Dictionary<string, string> { { "Room1.Temperature", "21.5" }, { "Room1.Light", "0" } }, Poll(false));
            string error;
            Assert.True(house.HouseConnection.SetVariableNoThread("Room1.Light", "1", out error));

            Assert.Equal(new Dictionary<string, string> { { "Room1.Light", "1" } }, Poll(true));
            Assert.Empty(Poll(true));
        }

        [Fact]
        public void SetValueIsEchoed()
        {
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<VariableSentEventArgs>(h => c.OnVariableProcessed += h, () => c.SetVariable("Room1.Temperature", "23.5"));

            Assert.Equal(OperationStatus.Passed, args.OperationStatus);
            Assert.Equal("23.5", args.ReceivedValue);
        }

        [Fact]
        public void HistoryAfterTwoSetsThroughServerCommand()
        {
            house.DirectMode = false;
            house.HouseConnection = new DirectHouseConnection(house);
            string error;
            house.HouseConnection.SetVariableNoThread("Room1.Temperature", "22", out error);
            house.HouseConnection.SetVariableNoThread("Room1.Temperature", "22.5", out error);

            List<DateTime> timestamps;
            List<double> values;
            HistoryQuery query = new HistoryQuery { VariableName = "Room1.Temperature", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            HistoryResponse response = new HistoryManager(house.HouseConnection).GetVariableHistory(query, out timestamps, out values);

            Assert.True(response.Status);
            Assert.Equal(new[] { 22, 22.5 }, values);
            Assert.Equal(2, timestamps.Count(t => (DateTime.Now - t).TotalMinutes < 1));
        }

        [Fact]
        public void WrongPasswordIsUnauthorized()
        {
            house.Password = "wrong";
            DirectHouseConnection c = house.HouseConnection;
            var args = Wait<OperationEventArgs>(h => c.OnHouseSessionInitialized += h, c.InitHouseSession);

            Assert.Equal(OperationStatus.Failed, args.OperationStatus);
            Assert.Equal(CommunicationError.UnAuthorized, ((HouseServerException)args.Exception).CommunicationError);
        }
    }
}

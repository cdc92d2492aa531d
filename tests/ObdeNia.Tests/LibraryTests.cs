/*
 * Tests library parts without forms. It covers saving and reloading a solution, evaluating a grab
 * against global variables, calendar serialization in both send formats, dragging a day edge,
 * access-right strings and rules, and error reporting of the expression function. Every test runs
 * inside a temp root that is set up and freed per test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using ObdeNia.Calendar;
using ObdeNia.MyMath;
using ObdeNia.Solution;
using Xunit;
using static Tests.TestProject;

namespace ObdeNia.Tests
{
    public class LibraryTests : IDisposable
    {
        public LibraryTests()
        {
            TempFileSystem.Init();
        }

        public void Dispose()
        {
            TempFileSystem.Free();
        }


        [Fact]
        public void SolutionSavesAndLoadsCydevioFile()
        {
            string dir = Path.Combine(TempFileSystem.Root, "projects");
            Directory.CreateDirectory(dir);
            // SaveToFile writes Name plus ".cydevio" into SolutionPath, which is the path read
            // back below.
            CydevioSolution sol = new CydevioSolution { Name = "House", SolutionPath = dir };
            CydevioLevel kl = new CydevioLevel("Ground", true, 0) { Parent = sol };
            sol.AddLevel(kl);
            sol.SetActiveLevel("Ground");
            CydevioComponent sys = Place(sol, "system.xml");
            // A bus address set on the control unit's Bus attributes must survive the round trip.
            sys.GetVariable("Bus").Attributes.BusAddress = 3;
            Place(sol, "device.xml").GetVariable("Bus").Value = "System.Bus";
            Assert.True(sol.SaveToFile());

            string file = Path.Combine(dir, "House.cydevio");
            int major, minor;
            // Only the success of reading the version is checked, not the numbers.
            Assert.True(CydevioSolution.GetFileVersion(file, out major, out minor));
            CydevioSolution loaded = new CydevioSolution();
            loaded.LoadFromFile(file, false);

            Assert.Equal("House", loaded.Name);
            Assert.Equal(new[] { "System", "Input" }, loaded.Levels.Single().Components.Select(c => c.Name));
            Assert.Equal("System.Bus", loaded.GetVariable("Input.Bus").Value);
            Assert.Equal(3, loaded.GetVariable("System.Bus").Attributes.BusAddress);
        }

        [Fact]
        public void GrabFillsTagsFromGlobalAndLocalVariables()
        {
            CydevioSolution sol = new CydevioSolution();
            ComponentsGrab grab = new ComponentsGrab();
            grab.LoadFromFile(ComponentsGrab.GrabsPathFileName("room.grab"), false);
            // EvalLocalVariables runs before EvalComponents, both against the shared
            // GlobalVariables.Instance. The room gets number 1 and name Room1, and RoomCounter
            // ends at 1.
            grab.Solution = sol;

            Assert.Equal(ComponentsGrab.ErrorType.None, grab.EvalLocalVariables(GlobalVariables.Instance).Error);
            Assert.Equal(ComponentsGrab.ErrorType.None, grab.EvalComponents(GlobalVariables.Instance).Error);

            CydevioComponent room = grab.Components.Single();
            Assert.Equal("Room1", room.Name);
            Assert.Equal("1", room.GetVariable("_RoomNumber").Value);
            Assert.Equal("Room 1", room.GetVariable("_RoomName").Value);
            Assert.Equal(1, GlobalVariables.Instance.Variables("RoomCounter"));
        }

        [Fact]
        public void CalendarSurvivesBinaryAndJsonRoundTrip()
        {
            WeekCalendar cal = new WeekCalendar("Heating");
            cal.Temperatures[1] = 19.5;
            // Changes one temperature and one edge, so the round trip has non-default values to
            // carry.
            cal.Days[2].Edges[1].SetPosition(60, 2);
            CalendarLibrary.Instance.SetCalendar(3, cal);

            // Both formats are checked. The calendar is sent from slot 3 and extracted into the
            // name for slot 4, so the read-back cannot be the original object.
            foreach (bool direct in new[] { false, true })
            {
                string sent = CalendarLibrary.Instance.GetCalendarToSendString(3, direct);
                CalendarLibrary.Instance.ExtractCalendar(CalendarLibrary.GenerateName(4), sent, direct);
                WeekCalendar back = CalendarLibrary.Instance.GetCalendar(4);

                Assert.Equal("Heating", back.CStyleName);
                // Compared to 3 decimal places, so small rounding in a format still passes.
                Assert.Equal(19.5, back.Temperatures[1], 3);
                Assert.Equal(cal.Days[2].Edges[1].Time, back.Days[2].Edges[1].Time);
                Assert.Equal(cal.Days[2].Edges[1].Temperature, back.Days[2].Edges[1].Temperature);
            }
        }

        [Fact]
        public void LastVisibleEdgeOfDayDragsTowardsEndOfDay()
        {
            WeekDay day = new WeekCalendar("Heating").Days[0];
            DayEdge last = day.Edges[WeekDay.EDGE_COUNT_VISIBLE - 1];
            int time = last.Time;

            // The drag selects the edge at its drawn point and moves 40 pixels right and 1 down;
            // its time must grow by exactly 15.
            day.Select(new Point(last.X, last.Y));
            day.Move(new Point(last.X + 40, last.Y + 1));

            Assert.Equal(time + 15, last.Time);
        }

        [Fact]
        public void AccessRightsFollowRoleRules()
        {
            // "pPusS" gives "PuS": each letter appears once, uppercase wins where both cases are
            // given, and the letters come out in the order P, u, S.
            Assert.Equal("PuS", AccessRights.FromAccessString("pPusS").ToAccessString());
            AccessRights userRead = AccessRights.FromAccessString("u");
            AccessRights userWrite = AccessRights.FromAccessString("U");
            AccessRights service = AccessRights.FromAccessString("S");

            // The four cases fix the rule: reading passes reading, writing passes service, but
            // reading does not pass writing and service does not pass writing.
            Assert.True(AccessRights.EvalRuntimeRights(userRead, userRead));
            Assert.False(AccessRights.EvalRuntimeRights(userRead, userWrite));
            Assert.True(AccessRights.EvalRuntimeRights(userWrite, service));
            Assert.False(AccessRights.EvalRuntimeRights(service, userWrite));
            Assert.False(AccessRights.FromAccessString("p").RuntimeAccessible);
        }

        [Theory]
        [InlineData("2*(3+", false)]
        [InlineData("2*x", true)]
        [InlineData("2/(1-1)", true)]
        public void FunctionReportsErrorsWithoutThrowing(string expression, bool parsed)
        {
            Function f = new Function();
            f.Parse(expression);
            f.Infix2Postfix();
            // "2*(3+" fails to parse; the other two parse.
            Assert.Equal(parsed, !f.Error);
            // Removing x leaves "2*x" with an unbound variable, while "2/(1-1)" divides by 1-1 =
            // 0. Each input therefore ends with Error set and a description, without throwing.
            f.Variables = f.Variables.Where(s => s.m_name != "x").ToList();
            f.EvaluatePostfix();

            Assert.True(f.Error);
            Assert.False(string.IsNullOrEmpty(f.ErrorDescription));
        }
    }
}

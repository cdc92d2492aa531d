using System.Drawing;
using System.Linq;
using ObdeNia.Solution;

namespace Tests
{
    /// <summary>
    /// Builds test projects the way the designer places a component from the tool box.
    /// </summary>
    public static class TestProject
    {
        public static CydevioComponent Place(CydevioSolution sol, string file)
        {
            CydevioComponent kc = new CydevioComponent(new Point(10, 10), file, sol.GetFreeDtID(file));
            kc.Name = sol.GetFreeName(kc.Name);
            sol.ActiveLevel.AddComponent(kc);
            return sol.ActiveLevel.Components.Last();
        }
    }
}

using System;
using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
    static class Program
    {
        /// <summary>
        /// No argument opens an empty designer, one path opens that project, and
        /// "/build file" builds the project without showing the designer.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
                Application.Run(new MainForm());
            else if (args.Length == 2 && args[0] == "/build")
            {
                new MainForm().OpenSolutionAndBuild(args[1]);
                TempFileSystem.Free();
            }
            else
                new MainForm().OpenSolution(args[0]);
        }
    }
}

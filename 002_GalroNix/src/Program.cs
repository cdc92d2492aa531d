using System;
using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
    static class Program
    {
        /// <summary>
        /// No argument opens an empty designer, one path opens that project, and
        /// "/build file" builds the project without showing the designer, writing the compiler
        /// messages to standard output and exiting with 1 when the build fails.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
                Application.Run(new MainForm());
            else if (args.Length == 2 && args[0] == "/build")
            {
                bool built = new MainForm().OpenSolutionAndBuild(args[1], Console.Out);
                TempFileSystem.Free();
                Environment.ExitCode = built ? 0 : 1;
            }
            else
                new MainForm().OpenSolution(args[0]);
        }
    }
}

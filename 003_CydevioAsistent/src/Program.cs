/*
 * Starts the assistant by running MainForm on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace CydevioAsistent
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}

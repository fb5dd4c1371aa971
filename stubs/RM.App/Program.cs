// Stand-in for the vendor desktop application under test (RM.exe): it starts the AlraLio runtime
// (019's AlraLioApi) in its own process, as the real application does, then runs its main form.
using System;
using System.Windows.Forms;
using AlraLio.App.Lib;

namespace RM.App
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            new AlraLioApi().Start();
            Application.Run(new MainForm());
        }
    }
}

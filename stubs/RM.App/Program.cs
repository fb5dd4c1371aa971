// Stand-in for the vendor desktop application under test (RM.exe): it starts the AlraLio runtime
// (AlraLio.App.Lib's AlraLioApi) in its own process, as the real application does, then runs its main form.
// Under Mono it first names its process "RM", the name the real RM.exe runs under on Windows.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlraLio.App.Lib;

namespace RM.App
{
    internal static class Program
    {
        [DllImport("libc")]
        private static extern int prctl(int option, string name, IntPtr arg3, IntPtr arg4, IntPtr arg5);

        [STAThread]
        private static void Main()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                NameProcess("RM");
            Application.EnableVisualStyles();
            new AlraLioApi().Start();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// PR_SET_NAME (15) on the main thread sets the process name (/proc/self/comm). .NET's process
        /// list takes the name from a command-line argument starting with it ("RM.exe" after "mono"),
        /// so the arguments' memory (/proc/self/stat fields 48-49) is rewritten to read the name alone.
        /// </summary>
        private static void NameProcess(string name)
        {
            prctl(15, name, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            var stat = File.ReadAllText("/proc/self/stat");
            var fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
            long argStart = long.Parse(fields[45]), argEnd = long.Parse(fields[46]);
            for (var at = argStart; at < argEnd; at++)
                Marshal.WriteByte(new IntPtr(at), at - argStart < name.Length ? (byte)name[(int)(at - argStart)] : (byte)0);
        }
    }
}

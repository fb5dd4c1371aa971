/*
 * Defines the read-only start options that CreateProcessStartInfo consumes, plus a settable
 * implementation used to build them. A null Arguments or WorkingDirectory falls back to a default
 * there. A deprecated static class keeps the old Finish names working: the service overload
 * forwards to StopService with uninstall always true, and the pid overload forwards to
 * CloseProcess.
 */
using System;
using System.Text;

namespace AlraLio.Engine.Applications
{
    public interface IStartProcessInput
    {
        string FilePath { get; }

        /// <summary>
        /// Becomes CreateNoWindow on the start info.
        /// </summary>
        bool RunInBackground { get; }

        string Arguments { get; }

        string WorkingDirectory { get; }

        bool RedirectStandardOutput { get; }

        bool RedirectStandardError { get; }

        /// <summary>
        /// Used for both redirected streams, and has no effect unless at least one of them is
        /// redirected.
        /// </summary>
        Encoding OutputEncoding { get; }

        /// <summary>
        /// Cannot be combined with either redirect option. Building the start info throws
        /// InvalidOperationException if it is.
        /// </summary>
        bool RunAsAdministrator { get; }

        IApplicationLoginInput RunAs { get; }
    }

    public class StartProcessInput : IStartProcessInput
    {
        public string FilePath { get; set; }
        public bool RunInBackground { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public bool RedirectStandardOutput { get; set; }
        public bool RedirectStandardError { get; set; }
        public Encoding OutputEncoding { get; set; }
        public bool RunAsAdministrator { get; set; }
        public IApplicationLoginInput RunAs { get; set; }
    }

    [Obsolete("Verificar interfaçe de IApplicationManager pelos novos métodos")]
    public static class ObsoleteExtensions
    {
        [Obsolete("Utilizar StopService(string processName, bool uninstall)")]
        public static void Finish(this IApplicationManager manager, string serviceName)
            => manager.StopService(serviceName, true);

        [Obsolete("Utilizar CloseProcess(int pid)")]
        public static void Finish(this IApplicationManager manager, int processId)
            => manager.CloseProcess(processId);
    }
}

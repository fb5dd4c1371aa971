/*
 * Provides the Linux platform manager. Its service operations throw NotImplementedException.
 * Process start reuses the base settings, then reroutes files that begin with the bytes "MZ"
 * through mono.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace AlraLio.Engine.Applications
{
    public class LinuxApplicationManager : ApplicationManagerBase
    {
        public override void StopService(string serviceName, bool uninstall)
        {
            throw new NotImplementedException("Linux is not supported.");
        }

        public override IServiceResource Start(IStartServiceInput input)
        {
            throw new NotImplementedException("Linux is not supported.");
        }

        /// <summary>
        /// A Windows program (a .NET Framework "MZ" executable, e.g. RM.exe) runs under Mono.
        /// </summary>
        protected override ProcessStartInfo CreateProcessStartInfo(IStartProcessInput input)
        {
            var startInfo = base.CreateProcessStartInfo(input);
            // A missing file is returned unchanged, so it fails later in the base start path like
            // any other missing executable.
            if (!File.Exists(input.FilePath))
                return startInfo;
            using (var file = File.OpenRead(input.FilePath))
                if (file.ReadByte() != 'M' || file.ReadByte() != 'Z')
                    return startInfo;
            // The original path is quoted and placed first. For example, FilePath /opt/a.exe with
            // Arguments -x becomes mono "/opt/a.exe" -x. WorkingDirectory keeps the value the base
            // derived from FilePath.
            startInfo.Arguments = $"\"{input.FilePath}\" {startInfo.Arguments}";
            startInfo.FileName = "mono";
            return startInfo;
        }
    }
}

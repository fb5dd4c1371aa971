/*
 * Builds the relative file paths of the agent package, installer, auto-update executable and
 * plugin archives under ./AgentFiles. Every path is recomputed on each read. Relative paths
 * resolve against the process working directory, not the executable's folder.
 */
using System.IO;


namespace AlraLio.Domain.Agents.ValueObjects
{
    public static class AgentFiles
    {

        public static string RootPath { get => "./AgentFiles"; }
        public static string AgentInstallerFileName { get => "ValrelinAutomacaoAgent.exe"; }
        public static string AgentZipFileName { get => "ValrelinAutomacaoAgent.zip"; }
        /// <summary>
        /// Joins RootPath and the zip file name with the platform directory separator.
        /// </summary>
        public static string AgentZipFilePath { get => Combine(RootPath, AgentZipFileName); }
        public static string AgentInstallerFilePath { get => Combine(RootPath, AgentInstallerFileName); }

        public static string AutoUpdateFileName { get => "AlraLio.AutoUpdate.exe"; }
        public static string AutoUpdateFilePath { get => Combine(RootPath, AutoUpdateFileName); }

        public static string WinFormsPluginsDirectoryName { get => "WinFormsPlugins"; }
        /// <summary>
        /// Relative to WinFormsPluginsDirectoryName only, not to RootPath.
        /// </summary>
        public static string OldWinFormsPluginsRelativeZipFilePath { get => Combine(WinFormsPluginsDirectoryName, "AlraLio_19.2.7.zip"); }
        public static string NewWinFormsPluginsRelativeZipFilePath { get => Combine(WinFormsPluginsDirectoryName, "AlraLio_24.1.6.zip"); }

        private static string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }

    }
}

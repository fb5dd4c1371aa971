/*
 * Ensures an RM installation has an AlraLio plugin folder by copying one that ships beside the
 * agent executable. CopyWinFormsPluginsToRMDirectoryIfNecessary checks for the folder under rmPath
 * and, only when it is absent, Execute takes over. Execute reads the build number from
 * RM.Version.dll with Mono.Cecil, maps it to a plugin version, and copies
 * WinformsPlugins\<version>\AlraLio from the agent's directory into rmPath\AlraLio. No state is
 * kept between calls: every path is worked out again from the two arguments.
 */
using Mono.Cecil;
using AlraLio.Abstractions.Extensions;

namespace AlraLio.Engine.Rm.RMExe;

public class RMExeWinFormsPluginsManager : IRMExeWinFormsPluginsManager
{
    public const string RM_WIN_FORMS_PLUGINS_FOLDER_NAME = "AlraLio";
    public const string RM_WIN_FORMS_PLUGINS_1927_VERSION = "19.2.7";
    public const string RM_WIN_FORMS_PLUGINS_2416_VERSION = "24.1.6";
    public const string RM_VERSION_FILE_NAME_WITH_EXTENSION = "RM.Version.dll";
    /// <summary>
    /// Builds up to and including 2410 get plugin 19.2.7, and any higher build gets 24.1.6.
    /// </summary>
    private const short LATEST_RELEASE_RM_COMPATIBLE_WITH_PLUGIN_1927 = 2410;

    /// <summary>
    /// Skipped whenever the AlraLio folder already exists, even if it holds a different plugin
    /// version.
    /// </summary>
    public void CopyWinFormsPluginsToRMDirectoryIfNecessary(string rmPath, string agentExePath)
    {
        if (!HasWinFormsPlugins(rmPath))
        {
            Execute(rmPath, agentExePath);
        }
    }

    private bool HasWinFormsPlugins(string rmPath)
    {
        return Directory.Exists(Path.Combine(rmPath, RM_WIN_FORMS_PLUGINS_FOLDER_NAME));
    }
    
    private void Execute(string rmPath, string agentExePath)
    {
        var rmWinFormsPluginsDirectoryInfo = GetRMWinFormsPluginsDirectoryInfo(rmPath);
        
        var relativePathPlugins = GetRelativePathPlugins(rmPath);
        
        var agentWinFormsPluginsDirectoryInfo = GetAgentWinFormsPluginsDirectoryInfo(agentExePath, relativePathPlugins);

        if (agentWinFormsPluginsDirectoryInfo.Exists)
        {
            // If the agent has no folder for the chosen version, nothing is copied and no error is
            // raised. The RM folder then stays missing, so the next call runs Execute again.
            agentWinFormsPluginsDirectoryInfo.CopyTo(rmWinFormsPluginsDirectoryInfo);
        }
    }

    private DirectoryInfo GetRMWinFormsPluginsDirectoryInfo(string rmPath)
    {
        return new DirectoryInfo(Path.Combine(rmPath, RM_WIN_FORMS_PLUGINS_FOLDER_NAME));
    }

    private string GetRelativePathPlugins(string rmPath)
    {
        const string template = "WinformsPlugins\\{0}\\AlraLio";

        var pluginVersion = GetPluginVersion(GetRMVersion(rmPath));

        return string.Format(template, pluginVersion);
    }

    private Version GetRMVersion(string rmPath)
    {
        var rmVersionFilePath = Path.Combine(rmPath, RM_VERSION_FILE_NAME_WITH_EXTENSION);

        try
        {
            // ReadAssembly reads the assembly's metadata without loading the assembly into the
            // running process.
            using var assemblyDefinition = AssemblyDefinition.ReadAssembly(rmVersionFilePath);
            return assemblyDefinition.Name.Version;
        }
        catch (FileNotFoundException)
        {
            // Only a missing file is rethrown, with the full path in the message. Other read
            // failures propagate unchanged.
            throw new FileNotFoundException("Não foi possível encontrar o arquivo: " + rmVersionFilePath);
        }
    }

    private static string GetPluginVersion(Version rmVersion)
    {
        var version = RM_WIN_FORMS_PLUGINS_2416_VERSION;
        
        // Compares the third version component. A version 1.0.2410.0 has Build 2410 and gets
        // 19.2.7, while 1.0.2411.0 gets 24.1.6.
        if (rmVersion.Build <= LATEST_RELEASE_RM_COMPATIBLE_WITH_PLUGIN_1927)
        {
            version = RM_WIN_FORMS_PLUGINS_1927_VERSION;
        }
        return version;
    }

    private DirectoryInfo GetAgentWinFormsPluginsDirectoryInfo(string agentExePath, string relativePathPlugins)
    {
        return new DirectoryInfo(Path.Combine(Path.GetDirectoryName(agentExePath), relativePathPlugins));
    }
}

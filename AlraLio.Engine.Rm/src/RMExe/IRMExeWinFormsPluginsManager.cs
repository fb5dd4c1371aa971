/*
 * Copies WinForms plugins from the agent directory into the RM directory when needed.
 */
namespace AlraLio.Engine.Rm.RMExe
{
    public interface IRMExeWinFormsPluginsManager
    {
        void CopyWinFormsPluginsToRMDirectoryIfNecessary(string rmPath, string agentDirectoryPath);
    }
}

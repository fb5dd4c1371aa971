namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Reads and writes the config file of the host program (RM.Host.exe).
    /// </summary>
    public interface IRMHostConfigManager : IRMConfigManager
    {
    }
}

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Reads and writes the config file of the desktop program (RM.exe).
    /// </summary>
    public interface IRMExeConfigManager : IRMConfigManager
    {
    }
}

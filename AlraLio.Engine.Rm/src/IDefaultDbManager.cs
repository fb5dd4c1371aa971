/*
 * Reads the default database entry from a host exe config and replaces it.
 */
namespace AlraLio.Engine.Rm
{
    public interface IDefaultDbManager
    {
        IDefaultDbResource GetFromRmHostExeConfig(string rmHostExeConfigPath);

        void Replace(IDefaultDbResource resource);
    }
}

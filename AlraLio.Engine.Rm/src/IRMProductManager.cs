/*
 * Reads the application and database versions and decides whether they match.
 */
using AlraLio.Engine.Rdb;

namespace AlraLio.Engine.Rm
{
    public interface IRMProductManager
    {
        string GetAppVersion(string installationPath);
        string GetDbVersion(IRdbConnectInput connectionInput);
        bool IsVersionMatch(string appVersion, string dbVersion);
    }
}

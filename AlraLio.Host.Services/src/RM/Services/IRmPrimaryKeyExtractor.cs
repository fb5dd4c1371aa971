/*
 * Declares how primary key names and a record are turned into one string of values.
 */
namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmPrimaryKeyExtractor
    {
        string ExtractPrimaryKeyValues(string primaryKeyNames, object selectedRecord);
    }
}

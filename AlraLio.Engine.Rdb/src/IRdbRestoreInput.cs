/*
 * Restore input: a server connection plus the backup path, source PDB name and target database
 * name.
 */
namespace AlraLio.Engine.Rdb
{
    public interface IRdbRestoreInput : IRdbConnectInput
    {
        string BackupFilePath { get; set; }
        string SourcePdbName { get; set; }
        string DatabaseName { get; set; }
    }
}

/*
 * Restore settings: a fixed-name flag, a database name, a backup file path and a source name, all
 * unset by default.
 */
namespace AlraLio.Dtos.Activities.Rdb
{
    public class RdbRestoreActivityDto : RdbActivityDto
    {
        public bool UseFixedDatabaseName { get; set; }

        public string DatabaseName { get; set; }

        public string BackupFilePath { get; set; }

        public string SourcePdbName { get; set; }
    }
}

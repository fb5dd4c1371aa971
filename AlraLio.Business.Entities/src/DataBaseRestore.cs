using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Database restore activity: a backup file, and a fixed or random choice of database name.
    /// </summary>
    public class DataBaseRestore : DataBaseActivity
    {
        public FixedOrRandomEnum DbNameType { get; set; }
        public string BackupFile { get; set; }
    }
}

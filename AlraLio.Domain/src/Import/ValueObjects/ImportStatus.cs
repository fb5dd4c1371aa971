/*
 * States of an import. Unlike ExportingStatus, this enum starts at 0 with InProgress.
 */
namespace AlraLio.Domain.Import.ValueObjects
{
    public enum ImportStatus
    {
        InProgress = 0,

        Completed = 1,

        Failed = 2,

        Cancelled = 3
    }
}

/*
 * Lifecycle states of an export. The values start at 1, so a zero value matches no state.
 */
namespace AlraLio.Domain.Export.ValueObjects
{
    public enum ExportingStatus
    {
        Pending = 1,

        Executing = 2,

        Failed = 3,

        Done = 4
    }
}

/*
 * Byte-backed history kinds numbered from 1, so the default 0 matches no named value.
 */
namespace AlraLio.Domain.Activities.Entities
{
    public enum ActivityHistoryTypes : byte
    {
        Created = 1,
        Modified = 2,
        Deleted = 3,
        Rated = 4
    }
}

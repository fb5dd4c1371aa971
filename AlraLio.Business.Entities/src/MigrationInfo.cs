/*
 * One id mapping row: a header id and a long TF3ActivityId, alongside TF2ActivityId and
 * TF2DefaultVersionActivityId as ints.
 */
namespace AlraLio.Business.Entities
{
    public class MigrationInfo
    {
        public long HeaderId { get; set; }
        public long TF3ActivityId { get; set; }
        public int TF2ActivityId { get; set; }
        public int TF2DefaultVersionActivityId { get; set; }
    }
}

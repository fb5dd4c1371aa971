/*
 * Join entity linking an ActivityHeader to a Tag by their two foreign keys, so a header can hold
 * many tags through ActivityHeader.Tags.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Tags.Contracts;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityTag : Entity,
        ITagRelated,
        IActivityHeaderRelated
    {
        public long ActivityHeaderId { get; set; }
        public virtual ActivityHeader ActivityHeader { get; set; }

        public long TagId { get; set; }
        public virtual Tag Tag { get; set; }
    }
}

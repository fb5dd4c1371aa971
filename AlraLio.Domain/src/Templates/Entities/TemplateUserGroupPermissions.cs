/*
 * Permission entry for a user group on one template; EntityId reports TemplateId, so code working
 * with EntityUserGroupPermissions sees the template as the owning entity.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Templates.Contracts;

namespace AlraLio.Domain.Templates.Entities
{
    public class TemplateUserGroupPermissions : EntityUserGroupPermissions, ITemplateRelated
    {
        public long TemplateId { get; set; }

        public virtual Template Template { get; set; }

        public override long EntityId => TemplateId;

        public TemplateUserGroupPermissions()
        { }

        public TemplateUserGroupPermissions(long id)
            : base(id)
        { }
    }
}

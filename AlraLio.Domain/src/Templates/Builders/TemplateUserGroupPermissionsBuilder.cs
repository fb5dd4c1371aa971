/*
 * Builds TemplateUserGroupPermissions entries, mapping the base builder's generic entity id onto
 * TemplateId.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.Builders
{
    public class TemplateUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<TemplateUserGroupPermissions>
    {
        public TemplateUserGroupPermissionsBuilder(IEntityBuilderServices<TemplateUserGroupPermissions> services)
            : base(services)
        {
        }

        /// <summary>
        /// Base-class callers that set the entity id thereby set TemplateId.
        /// </summary>
        public override EntityUserGroupPermissionsBuilder<TemplateUserGroupPermissions> WithEntityId(long entityId)
            => WithTemplateId(entityId);

        /// <summary>
        /// Sets the Template navigation and TemplateId together so both stay in step; a null
        /// template throws at t.Id after the navigation has been cleared.
        /// </summary>
        public TemplateUserGroupPermissionsBuilder WithTemplate(Template t)
        {
            this.Instance.Template = t;

            return WithTemplateId(t.Id);
        }

        public TemplateUserGroupPermissionsBuilder WithTemplateId(long id)
        {
            this.Instance.TemplateId = id;

            return this;
        }
    }
}

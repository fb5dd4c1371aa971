/*
 * Builds and edits Template entities through chained calls on the base builder's Instance: data
 * entries, tag links, the type hash and user-group permissions. Tags come from ITagManager as
 * existing or new Tag entities. Each permission edit first loads the stored permissions of a
 * tracked template. Each builder also registers the
 * TemplateMustHaveOneUserGroupWithPermissionsToManagement validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Tags.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Helpers;
using AlraLio.Domain.Templates.Repositories;
using AlraLio.Domain.Templates.Validations;

namespace AlraLio.Domain.Templates.Builders
{
    public class TemplateBuilder : EntityBuilder<Template>
    {
        private readonly Tags.Services.ITagManager _tags;

        public TemplateBuilder(IEntityBuilderServices<Template> services, ITagManager tags) : base(services)
        {
            _tags = tags ?? throw new ArgumentNullException(nameof(tags));

            this.Validations
                .AddType<TemplateMustHaveOneUserGroupWithPermissionsToManagement>();
        }

        /// <summary>
        /// Replaces the whole dictionary, dropping earlier AddData entries; null leaves Data null
        /// until AddData creates a new one.
        /// </summary>
        public TemplateBuilder WithData(IDictionary<string, object> data)
        {
            this.Instance.Data = data;

            return this;
        }

        public TemplateBuilder AddData(string key, object value)
        {
            if (this.Instance.Data == null)
                this.Instance.Data = new Dictionary<string, object>();

            // An existing key is overwritten: AddData("a", 1) followed by AddData("a", 2) leaves a
            // = 2.
            this.Instance.Data[key] = value;

            return this;
        }

        public TemplateBuilder AddTag(string tagName)
        {
            if (this.Instance.Tags == null)
                this.Instance.Tags = new List<TemplateTag>();

            // No existing link is checked, so adding the same name twice gives two TemplateTag
            // entries; TemplateId copies Instance.Id as it stands at this call.
            var tag = _tags.GetOrCreateAsync(tagName).WaitAndGetResult();

            this.Instance.Tags.Add(new TemplateTag
            {
                TagId = tag.Id,
				Tag = tag,
                
				Template = this.Instance,
                TemplateId = this.Instance.Id
            });

            return this;
        }

        public TemplateBuilder OfType(Type type)
        {
            // Overwrites TypeHash; the generic and object overloads only choose the Type, the
            // object one from the runtime type, so a subclass instance hashes as the subclass.
            this.Instance.TypeHash = TemplateTypeHash.Get(type);

            return this;
        }

        public TemplateBuilder OfType<T>()
            => OfType(typeof(T));

        public TemplateBuilder OfType(object obj)
            => OfType(obj.GetType());

        public TemplateBuilder AddOrUpdateUserGroupPermissions(long userGroupId, Action<TemplateUserGroupPermissions> setAction)
        {
            EnsureUserGroupPermissionsIsLoadedAndNotNull();

            // SingleOrDefault throws if two entries share a group id, so each group must hold at
            // most one entry.
            var perm = Instance.UserGroupPermissions.SingleOrDefault(x => x.UserGroupId == userGroupId);
            
            if(perm == null)
            {
                // A new entry gets an id from IdentityGen and is linked to the template by both
                // navigation and TemplateId.
                perm = new TemplateUserGroupPermissions(this._services.IdentityGen.Next())
                {
                    TemplateId = this.Instance.Id,
                    Template = this.Instance,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(perm);
            }

            // Runs on new and existing entries alike, so one call both adds and updates.
            setAction(perm);

            return this;
        }

        public TemplateBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoadedAndNotNull();

            var perm = Instance.UserGroupPermissions.SingleOrDefault(x => x.UserGroupId == userGroupId);

            if(perm != null)
            {
                Instance.UserGroupPermissions.Remove(perm);
            }

            return this;
        }

        public TemplateBuilder RemoveUserGroupPermissions(System.Linq.Expressions.Expression<Func<TemplateUserGroupPermissions, bool>> predicate)
        {
            EnsureUserGroupPermissionsIsLoadedAndNotNull();

            // Group ids are copied with ToList first so the collection is not changed while Where
            // is still enumerating it.
            Instance.UserGroupPermissions.Where(predicate.Compile()).Select(x => x.UserGroupId).ToList()
                .ForEach(userGroupId => { this.RemoveUserGroupPermissions(userGroupId); });

            return this;
        }

        public TemplateBuilder WithDisplayName(string displayName)
        {
            this.Instance.DisplayName = displayName;

            return this;
        }

        private void EnsureUserGroupPermissionsIsLoadedAndNotNull()
        {
            // Stored permissions load only for a tracked template; a new one gets an empty list,
            // so the callers above never see null.
            _services.Repository.LoadUserGroupPermissions(this.Instance);

            if (this.Instance.UserGroupPermissions == null)
                this.Instance.UserGroupPermissions = new List<TemplateUserGroupPermissions>();
        }
    }
}

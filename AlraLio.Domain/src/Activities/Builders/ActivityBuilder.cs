/*
 * Assembles activity entities of type T on top of EntityBuilder, adding header, description,
 * version, custom parameters and custom resources. Clone and Duplicate both start with CopyFrom,
 * which loads the source's header and resources through the repository and copies its parameters
 * and resources into the instance. Clone then reuses the source's header object. Duplicate builds
 * a new header through ActivityHeaderManager, copying permissions and resources and prefixing the
 * display name and description. Methods that touch headers or custom resources ask the repository
 * to load them first, so lists already stored are edited rather than replaced.
 */
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Activities.Validations;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Activities.Builders
{
    using ActivityParameter = ValueObjects.ActivityParameter;

    /// <summary>
    /// Base builder for every activity type; T needs a parameterless constructor so the base
    /// builder can create the instance.
    /// </summary>
    public abstract class ActivityBuilder<T> :
        EntityBuilder<T>,
        IActivityBuilder<T>
        where T : Domain.Activities.Entities.Activity, new()
    {
        /// <summary>
        /// Put in front of the description and header display name of a duplicate; it is eight
        /// characters long, which counts toward the length caps used in Duplicate.
        /// </summary>
        public const string DUPLICATED_ACTIVITY_PREFIX = "(Cópia) ";

        /// <summary>
        /// Kept from the constructor; gives access to the repository, header manager, identity
        /// generator and template factory used throughout.
        /// </summary>
        private readonly IActivityBuilderServices<T> _services;

        /// <summary>
        /// Registers header, version and version-length validations for every T.
        /// </summary>
        protected ActivityBuilder(IActivityBuilderServices<T> builderServices) : base(builderServices)
        {
            this._services = builderServices ?? throw new ArgumentNullException(nameof(builderServices));

            Validations
                .AddType<ActivityHasValidHeaderValidation<T>>()
                .AddType<ActivityHasVersionValidation<T>>()
                .AddType<ActivityVersionMaxLength<T>>();

            // Types that do not implement IActivityWithCustomResources get a validation that
            // rejects custom resources. Types that implement it skip that validation.
            if(!typeof(IActivityWithCustomResources).IsAssignableFrom(typeof(T)))
            {
                Validations.AddType<ActivityDoesNotAllowCustomResourcesValidation<T>>();
            }

            // The same rule applies to custom parameters through IActivityWithCustomParameters.
            if(!typeof(IActivityWithCustomParameters).IsAssignableFrom(typeof(T)))
            {
                Validations.AddType<ActivityDoesNotAllowCustomParametersValidation<T>>();
            }
        }

        #region | IBuilder |
        /// <summary>
        /// After copying parameters and resources, points the instance at the source's own header
        /// object and its id, and copies the description unchanged; no version is set here.
        /// </summary>
        public virtual IBuilder<T> Clone(T toClone)
        {
            // Must run first: it loads the source's header, which WithHeader reads next.
            CopyFrom(toClone);

            WithHeader(toClone.ActivityHeader);
            return
                WithDescription(toClone.Description);
        }

        /// <summary>
        /// Unlike Clone, gives the copy a new header instead of sharing the source's, prefixes its
        /// names, and copies the version.
        /// </summary>
        public virtual IBuilder<T> Duplicate(T toDuplicate)
        {
            CopyFrom(toDuplicate);

            DuplicateActivityDescription(toDuplicate);

            WithVersion(toDuplicate.Version);

            // The lambda runs inside ActivityHeaderManager.Create on a fresh header builder, and
            // the resulting header becomes the instance's header.
            WithNewHeader(h =>
            {
                DuplicateActivityDisplayName(h, toDuplicate);

                // Each source user group gets an entry with the same five flags, keyed by user
                // group id.
                toDuplicate.ActivityHeader.UserGroupPermissions
                    .IfNotNullOrEmptyForEach(p =>
                        h.AddOrUpdateUserGroupPermissions(p.UserGroupId, ugp =>
                        {
                            ugp.CanClone = p.CanClone;
                            ugp.CanDuplicate = p.CanDuplicate;
                            ugp.CanDelete = p.CanDelete;
                            ugp.CanModify = p.CanModify;
                            ugp.CanManagePermissions = p.CanManagePermissions;
                        }));

                // Resources are matched by name on the new header, so each source resource becomes
                // one new resource carrying its display name, description and members.
                toDuplicate.ActivityHeader.Resources
                    .IfNotNullOrEmptyForEach(r =>
                        h.AddOrUpdateResource(r.Name, b =>
                        {
                            b.DisplayName = r.DisplayName;
                            b.Description = r.Description;

                            r.Members
                             .IfNotNullOrEmptyForEach(m =>
                                    b.AddMember(m.Signature, m.Description));
                        }));
            });

            return this;
        }

        /// <summary>
        /// Caps the prefixed description at 4096 characters. Example: a 4095-character description
        /// becomes 4103 characters with the prefix, so the last 7 original characters are cut off.
        /// </summary>
        private void DuplicateActivityDescription(T toDuplicate)
        {
            var desc = DUPLICATED_ACTIVITY_PREFIX + toDuplicate.Description;

            if(desc.Length > 4096)
            {
                WithDescription(desc.Substring(0, 4096));
                return;
            }

            WithDescription(desc);
        }

        /// <summary>
        /// Caps the prefixed display name at 512 characters in the same way, so a 510-character
        /// name keeps only its first 504 characters after the 8-character prefix.
        /// </summary>
        private void DuplicateActivityDisplayName(ActivityHeaderBuilder header, T toDuplicate)
        {
            var name = DUPLICATED_ACTIVITY_PREFIX + toDuplicate.ActivityHeader.DisplayName;

            if(name.Length > 512)
            {
                header.SetDisplayName(name.Substring(0, 512));
                return;
            }


            header.SetDisplayName(name);
        }

        /// <summary>
        /// Shared first step of Clone and Duplicate.
        /// </summary>
        private IBuilder<T> CopyFrom(T toCopy)
        {
            // Loads the source's header and custom resources so the copies below, and the caller's
            // later reads of ActivityHeader, see stored data.
            this._services.Repository.LoadHeader(toCopy);
            this._services.Repository.LoadCustomResources(toCopy);

            // Existing parameters on the instance are dropped, so the result holds only the
            // source's parameters, each added as a clone.
            ClearCustomParameters();
            toCopy.CustomParameters
                    .IfNotNullOrEmptyForEach(paramToCopy => AddCustomParameter(paramToCopy.Clone()));

            // Each resource clone gets a new id from IdentityGen, and AddCustomResource then links
            // it to this instance.
            ClearCustomResources();
            toCopy.CustomResources
                    .IfNotNullOrEmptyForEach(resourceToCopy =>
                            AddCustomResource(resourceToCopy.Clone(this._services.IdentityGen.Next())));

            return this;
        }
        #endregion

        #region | IActivityBuilder |
        public IActivityBuilder<T> WithHeaderId(long id)
        {
            Instance.ActivityHeaderId = id;
            return this;
        }

        /// <summary>
        /// Sets both the navigation and the foreign key; header must not be null because its Id is
        /// read.
        /// </summary>
        public IActivityBuilder<T> WithHeader(ActivityHeader header)
        {
            Instance.ActivityHeader = header;
            return WithHeaderId(header.Id);
        }

        /// <summary>
        /// Builds a new header through the header manager and attaches it. Any previous header is
        /// only detached from the instance.
        /// </summary>
        public IActivityBuilder<T> WithNewHeader(Action<ActivityHeaderBuilder> action)
        {
            var header = this._services.ActivityHeaderManager.Create(action);
            return WithHeader(header);
        }

        /// <summary>
        /// Loads the current header first, then edits it in place through the manager's factory.
        /// </summary>
        public IActivityBuilder<T> UpdateHeader(Action<ActivityHeaderBuilder> action)
        {
            this._services.Repository.LoadHeader(Instance);
            this._services.ActivityHeaderManager.Factory.Modify(Instance.ActivityHeader, action);
            return this;
        }

        /// <summary>
        /// Loading comes before the null check, so a header that is stored but not yet loaded is
        /// edited instead of being replaced by a new one.
        /// </summary>
        public IActivityBuilder<T> CreateOrUpdateHeader(Action<ActivityHeaderBuilder> action)
        {
            this._services.Repository.LoadHeader(Instance);

            if(Instance.ActivityHeader == null)
            {
                WithNewHeader(action);
            }
            else
            {
                this._services.ActivityHeaderManager.Factory.Modify(Instance.ActivityHeader, action);
            }

            return this;
        }

        public IActivityBuilder<T> WithDescription(string description)
        {
            Instance.Description = description;
            return this;
        }

        public IActivityBuilder<T> WithVersion(string version)
        {
            Instance.Version = version;
            return this;
        }

        /// <summary>
        /// Explicit implementation of the non-generic interface, forwarding to the typed method.
        /// </summary>
        IActivityBuilder IActivityBuilder.WithVersion(string version)
        {
            return WithVersion(version);
        }

        /// <summary>
        /// Starts from a new template typed to T and passes it to the overridable overload, so
        /// subclasses' extra data is included.
        /// </summary>
        public TemplateBuilder ToTemplate()
        {
            return
                ToTemplate(
                    this._services.TemplateFactory.New()
                        .OfType<T>());
        }

        /// <summary>
        /// Stores Description and Version under their property names. FromTemplate reads these keys
        /// back, and overrides add more keys after calling this.
        /// </summary>
        public virtual TemplateBuilder ToTemplate(TemplateBuilder template)
        {
            return
                template.OfType<T>()
                        .AddData(nameof(Instance.Description), Instance.Description)
                        .AddData(nameof(Instance.Version), Instance.Version);
                     
        }

        /// <summary>
        /// Rejects a template whose type hash does not match T before reading any data.
        /// </summary>
        public virtual IBuilder<T> FromTemplate(Template template)
        {
            if(!TemplateTypeHash.Equal<T>(template.TypeHash))
            {
                throw new InvalidOperationException("Template inválido");
            }

            WithDescription(template.Data.GetValueOrDefault<string>(nameof(Instance.Description)));
            WithVersion(template.Data.GetValueOrDefault<string>(nameof(Instance.Version)));

            return this;
        }
        #endregion

        #region | Custom Parameters |
        /// <summary>
        /// Clears in place and does not load from the repository. A null list stays null.
        /// </summary>
        public IActivityBuilder<T> ClearCustomParameters()
        {
            if(Instance.CustomParameters != null)
            {
                Instance.CustomParameters.Clear();
            }

            return this;
        }

        /// <summary>
        /// Creates the list on first use, then appends. Duplicates are not checked.
        /// </summary>
        private IActivityBuilder<T> AddCustomParameter(ActivityParameter param)
        {
            if(Instance.CustomParameters == null)
            {
                Instance.CustomParameters = new List<ActivityParameter>();
            }

            Instance.CustomParameters.Add(param);

            return this;
        }

        /// <summary>
        /// The setter fills in a new parameter before it is appended.
        /// </summary>
        public IActivityBuilder<T> AddCustomParameter(Action<ActivityParameter> setter)
        {
            var param = new ActivityParameter();

            setter(param);

            return AddCustomParameter(param);
        }
        #endregion

        #region | Custom Resources |
        /// <summary>
        /// Loads stored resources first so they are really cleared rather than reloaded later.
        /// </summary>
        public IActivityBuilder<T> ClearCustomResources()
        {
            this._services.Repository.LoadCustomResources(Instance);

            if(Instance.CustomResources != null)
            {
                Instance.CustomResources.Clear();
            }

            return this;
        }

        /// <summary>
        /// Matches are copied with ToList before removal, because removing while Where is still
        /// enumerating the same collection would fail.
        /// </summary>
        public IActivityBuilder<T> RemoveCustomResources(Func<ActivityResourceRelationship, bool> predicate)
        {
            this._services.Repository.LoadCustomResources(Instance);

            if(Instance.CustomResources != null)
            {
                Instance.CustomResources
                        .Where(predicate)
                        .ToList()
                        .ForEach(item => Instance.CustomResources.Remove(item));
            }

            return this;
        }

        /// <summary>
        /// Sets the back-reference and ActivityId on every added resource. A resource cloned from
        /// another activity therefore ends up pointing at this instance.
        /// </summary>
        public IActivityBuilder<T> AddCustomResource(ActivityResourceRelationship resource)
        {
            if(resource == null)
            {
                throw new ArgumentNullException(nameof(resource));
            }

            this._services.Repository.LoadCustomResources(Instance);

            if(Instance.CustomResources == null)
            {
                Instance.CustomResources = new List<ActivityResourceRelationship>();
            }

            resource.Activity = Instance;
            resource.ActivityId = Instance.Id;

            Instance.CustomResources.Add(resource);

            return this;
        }

        /// <summary>
        /// Gives the dependency a new id and this activity's link before the setter runs.
        /// AddCustomResource sets the link again afterwards.
        /// </summary>
        public IActivityBuilder<T> AddCustomResourceDependency(Action<ActivityResourceDependency> setter)
        {
            var dependency = new ActivityResourceDependency(this._services.IdentityGen.Next())
            {
                ActivityId = Instance.Id,
                Activity = Instance
            };

            setter(dependency);

            return AddCustomResource(dependency);
        }

        /// <summary>
        /// Same pattern as the dependency method, for providers.
        /// </summary>
        public IActivityBuilder<T> AddCustomResourceProvider(Action<ActivityResourceProvider> setter)
        {
            var provider = new ActivityResourceProvider(this._services.IdentityGen.Next())
            {
                ActivityId = Instance.Id,
                Activity = Instance
            };

            setter(provider);

            return AddCustomResource(provider);
        }

        /// <summary>
        /// Does not add anything immediately. It queues a step in Sets that looks up the header
        /// resource by name when it runs. If no resource has that name, the step returns a failed
        /// ValidationResult on CustomResources. Otherwise it adds a provider pointing at that
        /// resource's id with the given alias.
        /// </summary>
        public IActivityBuilder<T> AddCustomResourceProvider(string resourceName, string alias)
        {
            Sets.Add(() =>
            {
                var currentResource = Instance.ActivityHeader.Resources.FirstOrDefault(
                    x => x.Name == resourceName);

                if(currentResource == null)
                {
                    return new ValidationResult(
                        new ValidationItem(nameof(Instance.CustomResources), false, $"O recurso {resourceName} deve pertencer ao cabeçalho da atividade."));
                }

                AddCustomResourceProvider(a =>
                {
                    a.ActivityResourceId = currentResource.Id;
                    a.Alias = alias;
                });

                return new ValidationResult();
            });

            return this;
        }

        /// <summary>
        /// A provider counts as existing only when both the resource id and the alias match, and a
        /// null alias matches only null. A missing list counts as having no providers.
        /// </summary>
        public IActivityBuilder<T> AddCustomResourceProviderIfNotExists(long activityResourceId, string alias = null)
        {
            // Loads stored resources first so an existing provider counts in the check below.
            this._services.Repository.LoadCustomResources(Instance);

            if(Instance.CustomResources == null || !Instance.CustomResources.OfType<ActivityResourceProvider>().Any(x => x.ActivityResourceId == activityResourceId && x.Alias == alias))
            {
                AddCustomResourceProvider(res =>
                {
                    res.ActivityResourceId = activityResourceId;
                    res.Alias = alias;
                });
            }
            return this;
        }
        #endregion
    }

}

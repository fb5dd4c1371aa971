/*
 * Turns an activity input DTO into a created or edited activity entity through the activity
 * manager's builder callbacks. Both Create and Update check the caller's access to the user groups
 * named in the input first. Inside the header callback they map resources and permissions, then
 * fill the activity itself. Custom resources, dependencies and providers share one resource cache,
 * looked up by resource name. A name missing from the cache is built through the resource manager,
 * attached to the header and added to the cache. Later lookups in the same or later calls then
 * reuse that instance rather than create a duplicate.
 */
using System.Linq;
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Host.Services.Core.Activities.Generics.Helpers;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Generics;

/// <summary>
/// Derived handlers supply only BuildActivity for their type-specific fields; everything common to
/// all activity types is done here.
/// </summary>
public abstract class ActivityHandler<TActivity, TBuilder, TActivityInput> : IActivityHandler<TActivity, TActivityInput>
    where TActivity : Activity, new()
    where TBuilder : ActivityBuilder<TActivity>
    where TActivityInput : ActivityDto
{
    /// <summary>
    /// Protected so derived handlers can reach the activity manager and access controls and the
    /// auth context.
    /// </summary>
    protected readonly IActivityServices<TActivity, TBuilder> _services;
    protected readonly IAuthContextAccessor _authAccessor;
    /// <summary>
    /// Shared name-keyed store of resources; it decides whether a resource is reused or newly
    /// created.
    /// </summary>
    private readonly IActivityResourcesCache _resourcesCache;
    private readonly IManager<ActivityResource, ActivityResourceBuilder> _resourcesManager;

    protected ActivityHandler(
        IActivityServices<TActivity, TBuilder> services, 
        IAuthContextAccessor authAccessor, 
        IActivityResourcesCache cache, 
        IManager<ActivityResource, ActivityResourceBuilder> resourcesManager)
    {
        // Every dependency is required; a null one fails at construction rather than at the first
        // Create or Update.
        _services = services ?? throw new ArgumentNullException(nameof(services));
        _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
        _resourcesCache = cache ?? throw new ArgumentNullException(nameof(cache));
        _resourcesManager = resourcesManager ?? throw new ArgumentNullException(nameof(resourcesManager));
    }

    /// <summary>
    /// Called after the shared header and base fields are set, inside the same manager callback.
    /// </summary>
    protected abstract void BuildActivity(TActivityInput inputDto, TBuilder builder);

    public TActivity Create(TActivityInput input)
    {
        // Runs before the manager is touched, so an access failure leaves no activity builder
        // callback executed.
        ThrowIfUserGroupsInsufficientPermissions(input);
        
        return _services.Manager.Create(activityBuilder =>
        {
            activityBuilder.WithNewHeader(headerBuilder =>
            {
                // Order matters: header custom resources go into the cache first, so a dependency
                // or provider naming the same resource finds it there. For example, header
                // resource "db" is created and cached, and a later dependency on "db" reuses that
                // instance and its Id instead of creating a second one.
                MapActivityCustomResources(input, headerBuilder);
                MapActivityResourcesDependency(activityBuilder, headerBuilder, input);
                MapActivityResourcesProvider(activityBuilder, headerBuilder, input);
                BuildHeader(input, headerBuilder);
            });
            
            // Base fields and the type-specific build run after the header callback; the version
            // is taken from the input only on create.
            BuildActivityBase(input, activityBuilder);
            BuildActivity(input, activityBuilder);
            activityBuilder.WithVersion(input.Version);
        });
    }

    public TActivity Update(long activityId, TActivityInput input)
    {
        ThrowIfUserGroupsInsufficientPermissions(input);
        
        // Same sequence as Create, but on the existing activity's header via UpdateHeader, and no
        // version is set here.
        return _services.Manager.Edit(activityId, activityBuilder =>
        {
            activityBuilder.UpdateHeader(headerBuilder =>
            {
                MapActivityCustomResources(input, headerBuilder);
                MapActivityResourcesDependency(activityBuilder, headerBuilder, input);
                MapActivityResourcesProvider(activityBuilder, headerBuilder, input);
                BuildHeader(input, headerBuilder);
            });
            
            BuildActivityBase(input, activityBuilder);
            BuildActivity(input, activityBuilder);
        });
    }

    private void ThrowIfUserGroupsInsufficientPermissions(TActivityInput input)
    {
        // A null permission list becomes an empty id array, so the access check still runs, with
        // no groups to verify.
        var userGroupsIds = input.Header.UserGroupPermissions?
                .Select(x => x.UserGroupId)
                .ToArray() ?? Array.Empty<long>();
        
        _authAccessor.Context.CheckUserGroupAccess(userGroupsIds);
    }

    private void BuildHeader(TActivityInput input, ActivityHeaderBuilder builder)
    {
        builder.SetDisplayName(input.Header.DisplayName);

        // Only adds or updates the groups present in the input; permissions for groups not listed
        // are not touched by this method.
        if (!input.Header.UserGroupPermissions.IsNullOrEmpty())
        {
            foreach (var entityUserGroupPermission in input.Header.UserGroupPermissions)
            {
                // The group id is the key, so each listed group gets all five flags copied from
                // its input entry.
                builder.AddOrUpdateUserGroupPermissions(entityUserGroupPermission.UserGroupId, grp =>
                {
                    grp.CanClone = entityUserGroupPermission.CanClone;
                    grp.CanDuplicate = entityUserGroupPermission.CanDuplicate;
                    grp.CanDelete = entityUserGroupPermission.CanDelete;
                    grp.CanManagePermissions = entityUserGroupPermission.CanManagePermissions;
                    grp.CanModify = entityUserGroupPermission.CanModify;
                });
            }
        }
    }

    private void MapActivityCustomResources(TActivityInput activityDto, ActivityHeaderBuilder headerBuilder)
    {
        if (!activityDto.Header.CustomResources.IsNullOrEmpty())
        {
            foreach (var customResource in activityDto.Header.CustomResources)
            {
                // A name already in the cache is skipped entirely, so it is neither recreated nor
                // attached to this header again.
                if (!_resourcesCache.ResourceAlreadyExists(customResource.Name))
                {
                    var newResource = CreateResource(customResource);
                    headerBuilder.AddResource(newResource);
                    // Cached after being attached so later lookups by the same name within this or
                    // other calls return this instance.
                    _resourcesCache.Add(newResource);
                }
            }
        }
    }

    /// <summary>
    /// Each dependency links to a resource by name: a cached one is reused as is, while an unknown
    /// name is created, attached to the header, linked and then cached. Only the new-resource
    /// branch adds anything to the header.
    /// </summary>
    private void MapActivityResourcesDependency(TBuilder builder, ActivityHeaderBuilder headerBuilder, TActivityInput activityDto)
    {
        if (!activityDto.CustomResourceDependency.IsNullOrEmpty())
        {
            foreach (var dependency in activityDto.CustomResourceDependency)
            {
                if (_resourcesCache.ResourceAlreadyExists(dependency.Resource.Name))
                {
                    var existingResource = _resourcesCache.Get(dependency.Resource.Name);
                    builder.AddCustomResourceDependency(b =>
                    {
                        b.ActivityResource = existingResource;
                        // The resource's Id is copied alongside the entity reference, so the link
                        // carries both.
                        b.ActivityResourceId = existingResource.Id;
                        b.Required = dependency.Required;
                    });
                }
                else
                {
                    var newResource = CreateResource(dependency.Resource);
                    headerBuilder.AddResource(newResource);
                    
                    builder.AddCustomResourceDependency(b =>
                    {
                        b.ActivityResource = newResource;
                        b.ActivityResourceId = newResource.Id;
                        b.Required = dependency.Required;
                    });
                    _resourcesCache.Add(newResource);
                }
            }
        }
    }
    
    /// <summary>
    /// Mirrors the dependency mapping, but records the provider's Alias instead of a Required flag.
    /// </summary>
    private void MapActivityResourcesProvider(TBuilder builder, ActivityHeaderBuilder headerBuilder, TActivityInput activityDto)
    {
        if (!activityDto.CustomResourceProvider.IsNullOrEmpty())
        {
            foreach (var provider in activityDto.CustomResourceProvider)
            {
                if (_resourcesCache.ResourceAlreadyExists(provider.Resource.Name))
                {
                    var existingResource = _resourcesCache.Get(provider.Resource.Name);
                    builder.AddCustomResourceProvider(b =>
                    {
                        b.ActivityResource = existingResource;
                        b.ActivityResourceId = existingResource.Id;
                        b.Alias = provider.Alias;
                    });
                }
                else
                {
                    var newResource = CreateResource(provider.Resource);
                    headerBuilder.AddResource(newResource);
                    
                    builder.AddCustomResourceProvider(b =>
                    {
                        b.ActivityResource = newResource;
                        b.ActivityResourceId = newResource.Id;
                        b.Alias = provider.Alias;
                    });
                    _resourcesCache.Add(newResource);
                }
            }
        }
    }

    /// <summary>
    /// Builds a resource entity through the resource manager from name, display name, description
    /// and any members; a null or empty member list yields a resource with no members.
    /// </summary>
    private ActivityResource CreateResource(ActivityResourceDto resource)
    {
        return _resourcesManager.Create(r =>
        {
            r.SetName(resource.Name);
            r.SetDisplayName(resource.DisplayName);
            r.SetDescription(resource.Description);

            if (!resource.Members.IsNullOrEmpty())
            {
                foreach (var member in resource.Members)
                {
                    r.AddMember(m =>
                    {
                        m.Signature = member.Signature;
                        m.Description = member.Description;
                    });
                }
            }
        });
    }

    /// <summary>
    /// Static and independent of handler state: sets the description, then appends custom
    /// parameters through the builder extension.
    /// </summary>
    private static void BuildActivityBase(ActivityDto input, TBuilder builder)
    {
        builder.WithDescription(input.Description).AddCustomParameters(input.CustomParameters);
    }
}

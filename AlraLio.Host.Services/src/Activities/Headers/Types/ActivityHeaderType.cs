/*
 * Defines the GraphQL output types for an activity header, its versions, its per-group permissions
 * and the current user's rights on it. Plain values are read directly from the header, while the
 * collections and the test case are fetched through IActivityHeaderLoader, which is given the
 * whole header. The currentUser field pairs the header with the user from IUserContext, and
 * ActivityUserMetaType turns that pair into one access control call per requested flag, keyed by
 * the header's id.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Resources.Types;
using AlraLio.Host.Services.Activities.Headers.Types;
using AlraLio.Host.Services.Activities.Headers.DataLoader;
using AlraLio.Host.Services.Identity.Types;

namespace AlraLio.Host.Services.Activities.Headers.Types
{
    class ActivityHeaderType : ObjectGraphType<ActivityHeader>
    {
        private readonly IUserContext _userContext;
        private readonly IActivityHeaderLoader _loader;

        /// <summary>
        /// Chains to the private constructor to register the fields; the resolvers read
        /// _userContext and _loader when a query runs.
        /// </summary>
        public ActivityHeaderType(IUserContext userContext, IActivityHeaderLoader loader) : this()
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _loader = loader ?? throw new ArgumentNullException(nameof(loader));
        }

        private ActivityHeaderType()
        {
            Field<IdGraphType>()
                .Name("Id")
                .Resolve(x => x.Source.Id);

            Field<StringGraphType>()
                .Name("DisplayName")
                .Resolve(x => x.Source.DisplayName);

            // resumedVersions returns DTOs shaped by ActivityVersionType, exposing only Id and
            // Version, while Versions below returns full Activity entities.
            Field<ListGraphType<ActivityVersionType>, IEnumerable<ActivityVersionDto>>()
                .Name("resumedVersions")
                .ResolveAsync(async ctx => await _loader.GetResumedVersionsAsync(ctx.Source));

            Field<ListGraphType<ActivityType>, IEnumerable<Activity>>()
                .Name("Versions")
                .ResolveAsync(async ctx => await _loader.LoadVersionsAsync(ctx.Source));

            // CurrentUser is read inside the resolver at resolve time, not when the type is built,
            // and is paired with the header as a tuple source.
            Field<ActivityUserMetaType, (ActivityHeader header, User user)>()
                .Name("currentUser")
                .Resolve(context => (context.Source, _userContext.CurrentUser));
            Field<ListGraphType<ActivityUserGroupPermissionsType>, IEnumerable<ActivityUserGroupPermissions>>()
                .Name("UserGroupPermissions")
                .ResolveAsync(ctx => _loader.LoadUserGroupPermissionsAsync(ctx.Source));


            Field<ListGraphType<ActivityResourceType>, IEnumerable<ActivityResource>>()
                .Name("CustomResources")
                .ResolveAsync(ctx => _loader.LoadCustomResourcesAsync(ctx.Source));

            // The test case is loaded through the loader from the whole header, like the
            // collections above.
            Field<TestCases.Types.TestCaseType, Domain.TestCases.Entities.TestCase>()
                .Name("TestCase")
                .ResolveAsync(GetTestCaseAsync);
        }

        private Task<Domain.TestCases.Entities.TestCase> GetTestCaseAsync(IResolveFieldContext<ActivityHeader> arg)
        {
            return _loader.LoadTestCaseAsync(arg.Source);
        }
    }

    /// <summary>
    /// Each flag is a separate async access check taking the user and the header id, so a query
    /// makes calls only for the flags it selects.
    /// </summary>
    class ActivityUserMetaType : ObjectGraphType<(ActivityHeader header, User user)>
    {
        private readonly IActivityAccessControl _accessControl;

        public ActivityUserMetaType(IActivityAccessControl accessControl)
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            Field<BooleanGraphType, bool>()
                .Name("canClone")
                .ResolveAsync(context => _accessControl.UserCanCloneAsync(context.Source.user, context.Source.header.Id));

            Field<BooleanGraphType, bool>()
                .Name("canDuplicate")
                .ResolveAsync(context => _accessControl.UserCanDuplicateAsync(context.Source.user, context.Source.header.Id));

            Field<BooleanGraphType, bool>()
                .Name("canDelete")
                .ResolveAsync(context => _accessControl.UserCanDeleteAsync(context.Source.user, context.Source.header.Id));

            Field<BooleanGraphType, bool>()
                .Name("canManagePermissions")
                .ResolveAsync(context => _accessControl.UserCanManagePermissionsAsync(context.Source.user, context.Source.header.Id));

            Field<BooleanGraphType, bool>()
                .Name("canModify")
                .ResolveAsync(context => _accessControl.UserCanModifyAsync(context.Source.user, context.Source.header.Id));
        }
    }

    /// <summary>
    /// Adds the clone and duplicate flags on top of what the base type exposes; the user group
    /// loader is handed to the base constructor.
    /// </summary>
    class ActivityUserGroupPermissionsType : EntityUserGroupPermissionsType<ActivityUserGroupPermissions>
    {
        public ActivityUserGroupPermissionsType(Providers.GraphQL.DataLoaders.IEntityLoader<Domain.Identity.Entities.UserGroup> userGroups) : base(userGroups)
        {
            Field<BooleanGraphType>()
                .Name("CanClone")
                .Description("Usuários do grupo podem fazer réplica das versões da atividade")
                .Resolve(x => x.Source.CanClone);
            Field<BooleanGraphType>()
                .Name("CanDuplicate")
                .Description("Usuários do grupo podem fazer duplicações da atividade")
                .Resolve(x => x.Source.CanDuplicate);
        }
    }

    /// <summary>
    /// Maps the version DTOs returned by the header's resumedVersions field.
    /// </summary>
    public class ActivityVersionType : ObjectGraphType<ActivityVersionDto>
    {
        public ActivityVersionType()
        {
            Field<IdGraphType>()
                .Name("Id")
                .Resolve(x => x.Source.Id);
            Field<StringGraphType>()
                .Name("Version")
                .Resolve(x => x.Source.Version);
        }
    }
}

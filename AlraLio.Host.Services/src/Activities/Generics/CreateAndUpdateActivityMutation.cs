/*
 * Defines a generic GraphQL mutation type that exposes a "create" and an "update" field for one
 * kind of activity. Create reads a header argument and the activity data, checks the caller's
 * access to the user groups in the header permissions, then has the manager build a new activity.
 * The build order is header, then shared base fields, then version, then subclass-specific fields.
 * Update first checks that the caller may modify the activity by id, clears its custom parameters
 * and resources, and then reapplies the base and subclass fields. Subclasses supply BuildActivity,
 * which both fields call last with the same resolve context.
 */
using GraphQL.Builders;
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Headers.Inputs;

namespace AlraLio.Host.Services.Activities.Generics
{
    public abstract class CreateAndUpdateActivityMutation<TActivity, TBuilder, TType, TInput> : ObjectGraphType
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
        where TType : ActivityType<TActivity>
        where TInput : GraphType
    {
        /// <summary>
        /// These argument names are used in the field declarations, in the resolvers and in
        /// BuildActivityBase, so all of these must stay in step.
        /// </summary>
        public const string ACTIVITY_ARG = "data";
        public const string HEADER_ARG = "header";
        protected readonly IActivityMutationServices<TActivity, TBuilder> _services;
        protected readonly IAuthContextAccessor _authAccessor;

        /// <summary>
        /// Subclass hook that runs after BuildActivityBase on both create and update. The update
        /// field declares no header argument, so this hook only gets a header on create.
        /// </summary>
        protected abstract void BuildActivity(IResolveFieldContext<object> context, TBuilder builder);

        protected CreateAndUpdateActivityMutation(IActivityMutationServices<TActivity, TBuilder> services,
                        IAuthContextAccessor authAccessor)
        {

            _services = services ?? throw new ArgumentNullException(nameof(services));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));

            // The field is declared under a placeholder name and renamed to "create" straight
            // away.
            Field<TType, TActivity>("default")
                        .Name("create")
                        .Argument<NonNullGraphType<TInput>>(ACTIVITY_ARG, "dados da atividade")
                        .Argument<NonNullGraphType<ActivityHeaderInput>>(HEADER_ARG, "Informações do cabecalho da atividade")
                        .Resolve(context =>
                        {
                            var headerInput = context.GetArgument<ActivityHeaderDto>(HEADER_ARG);
                            var activityInput = context.GetArgument<ActivityDto>(ACTIVITY_ARG);

                            // Gathers the group ids from the header permissions. A null permission
                            // list gives an empty array; permissions for groups 3 and 7 give [3,
                            // 7].
                            var groupIds = headerInput.UserGroupPermissions?.Select(x => x.UserGroupId)?.ToArray() ?? Array.Empty<long>();

                            // The group access check runs before the manager is asked to create
                            // anything.
                            _authAccessor.Context.CheckUserGroupAccess(groupIds);

                            return _services.Manager.Create(activity =>
                            {
                                activity.WithNewHeader(header =>
                                {
                                    header.SetDisplayName(headerInput.DisplayName);

                                    if (!headerInput.CustomResources.IsNullOrEmpty())
                                    {
                                        foreach (var res in headerInput.CustomResources)
                                        {
                                            // Resources are keyed by their name, so two inputs
                                            // with the same name target the same entry.
                                            header.AddOrUpdateResource(res.Name, entity =>
                                            {
                                                entity.Description = res.Description;
                                                entity.DisplayName = res.DisplayName;
                                                entity.Name = res.Name;

                                                // Members are only assigned when the input lists
                                                // some; otherwise the entity's Members are left as
                                                // they were.
                                                if (!res.Members.IsNullOrEmpty())
                                                {
                                                    entity.Members = res.Members.Select(x => new ActivityResourceMember()
                                                    {
                                                        Description = x.Description,
                                                        Signature = x.Signature
                                                    }).ToList();
                                                }
                                            });
                                        }
                                    }

                                    if (!headerInput.UserGroupPermissions.IsNullOrEmpty())
                                    {
                                        foreach (var group in headerInput.UserGroupPermissions)
                                        {
                                            // Permissions are keyed by user group id, and all five
                                            // flags are copied from the input.
                                            header.AddOrUpdateUserGroupPermissions(group.UserGroupId, grp =>
                                            {

                                                grp.CanClone = group.CanClone;
                                                grp.CanDuplicate = group.CanDuplicate;
                                                grp.CanDelete = group.CanDelete;
                                                grp.CanManagePermissions = group.CanManagePermissions;
                                                grp.CanModify = group.CanModify;
                                            });
                                        }
                                    }
                                });

                                // Base fields come before the version and the subclass fields, so
                                // BuildActivity sees them already set and may build on them.
                                BuildActivityBase(context, activity);

                                activity.WithVersion(activityInput.Version);

                                BuildActivity(context, activity);
                            });
                        });

            // Update takes no header argument, so the display name, resources and group
            // permissions are not changed here, and the version is not reapplied.
            Field<TType, TActivity>("default")
            .Name("update")
            .Argument<NonNullGraphType<IdGraphType>>("id", "identificador da atividade")
            .Argument<NonNullGraphType<TInput>>(ACTIVITY_ARG, "dados da atividade")
            .ResolveAsync(async context =>
            {
                var id = context.GetArgument<long>("id");

                // Modify permission is checked by id before the manager loads or edits the
                // activity.
                await _services.ActivityAccessControl.CheckCurrentUserCanModifyByActivityAsync(id);

                return await _services.Manager.EditAsync(id, activityBuilder =>
                {
                    // Clearing first makes BuildActivityBase's Add calls replace the stored custom
                    // parameters and resources instead of adding to them.
                    activityBuilder
                        .ClearCustomParameters()
                        .ClearCustomResources();

                    BuildActivityBase(context, activityBuilder);

                    BuildActivity(context, activityBuilder);
                });
            });
        }

        /// <summary>
        /// Static helper shared by both fields. It reads the activity argument again from the
        /// context and applies description, custom parameters, resource dependency and resource
        /// provider through the builder's chained calls.
        /// </summary>
        protected static void BuildActivityBase(IResolveFieldContext<object> context, TBuilder builder)
        {
            var activityInput = context.GetArgument<ActivityDto>(ACTIVITY_ARG);

            builder
               .WithDescription(activityInput.Description)
               .AddCustomParameters(activityInput.CustomParameters)
               .AddCustomResourceDependency(activityInput.CustomResourceDependency)
               .AddCustomResourceProvider(activityInput.CustomResourceProvider);
        }
    }
}

/*
 * Adds two GraphQL mutation fields, createTemplate and updateTemplate, to every activity mutation
 * type that derives from this class, so an activity can be saved as a named template with
 * per-user-group permissions. Each resolver reads the template argument and checks that the
 * current user may act on every user group it names. It then hands the manager two callbacks: one
 * fills the activity builder and one fills the template builder. The activity callback reuses the
 * base class's BuildActivityBase and the subclass's BuildActivity, so a subclass only describes
 * its own activity fields.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Templates;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Templates.Inputs;
using AlraLio.Host.Services.Templates.Types;

namespace AlraLio.Host.Services.Activities.Generics
{
    public abstract class CreateAndUpdateActivityMutationWithTemplate<TActivity, TBuilder, TType, TInput>
        : CreateAndUpdateActivityMutation<TActivity, TBuilder, TType, TInput>
        where TActivity : Activity, new()
        where TBuilder : ActivityBuilder<TActivity>
        where TInput : GraphType
        where TType : Types.ActivityType<TActivity>
    {
        /// <summary>
        /// Argument name shared by both template fields, alongside the base class's ACTIVITY_ARG.
        /// </summary>
        protected const string TEMPLATE_ARG = "template";


        protected CreateAndUpdateActivityMutationWithTemplate(
            IActivityMutationServices<TActivity, TBuilder> services, IAuthContextAccessor authAccessor
        ) : base(services, authAccessor)
        {
            Field<TemplateType<TActivity, TType>>()
              .Name("createTemplate")
              .Argument<NonNullGraphType<TInput>>(ACTIVITY_ARG, "Informações da atividade")
              .Argument<NonNullGraphType<TemplateInput>>(TEMPLATE_ARG, "Informações do template")
              .Resolve(context =>
              {
                  var templateArg = context.GetArgument<TemplateDto>(TEMPLATE_ARG, null);

                  // A missing permission list becomes an empty array, so the access check still
                  // runs. For example, permissions for groups 3 and 7 give [3, 7].
                  var templateUserGroupsIds = templateArg.UserGroupPermissions?
                      .Select(x => x.UserGroupId).ToArray() ?? Array.Empty<long>();

                  _authAccessor.Context.CheckUserGroupAccess(templateUserGroupsIds);

                  var template = _services.Manager.CreateTemplate(
                      (TBuilder activity) =>
                      {
                          // The version is read separately from the activity argument as an
                          // ActivityDto and applied after the base fields and before the
                          // subtype-specific ones.
                          BuildActivityBase(context, activity);
                          activity.WithVersion(context.GetArgument<ActivityDto>(ACTIVITY_ARG).Version);
                          BuildActivity(context, activity);
                      },
                      template =>
                      {
                          template.WithDisplayName(templateArg.DisplayName);
                          // With no permission entries, the template gets only its display name.
                          if (!templateArg.UserGroupPermissions.IsNullOrEmpty())
                          {
                              foreach (var item in templateArg.UserGroupPermissions)
                              {
                                  // An entry whose group is repeated in the list is applied again
                                  // to the same group, so the last entry's flags are the ones
                                  // kept.
                                  template.AddOrUpdateUserGroupPermissions(item.UserGroupId, group =>
                                  {
                                      group.CanDelete = item.CanDelete;
                                      group.CanManagePermissions = item.CanManagePermissions;
                                      group.CanModify = item.CanModify;
                                  });
                              }
                          }
                      }
                  );
                  return template;
              });


            Field<TemplateType<TActivity, TType>>()
              .Name("updateTemplate")
              .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador da atividade")
              .Argument<NonNullGraphType<TInput>>(ACTIVITY_ARG, "Informações da atividade")
              .Argument<NonNullGraphType<TemplateInput>>(TEMPLATE_ARG, "Informações do template")
              .ResolveAsync(async context =>
              {
                  var id = context.GetArgument<long>("id", 0);
                  var templateArg = context.GetArgument<TemplateDto>(TEMPLATE_ARG, null);

                  // Modify rights on the existing template are checked before anything else.
                  // Changing permissions also needs manage-permissions rights, even when the list
                  // sent is empty.
                  await services.TemplateAccessControl.CheckCurrentUserCanModifyAsync(id);
                  if (templateArg.UserGroupPermissions != null)
                  {
                      await services.TemplateAccessControl.CheckCurrentUserCanManagePermissionsAsync(id);
                  }

                  var templateUserGroupsIds = templateArg.UserGroupPermissions?
                        .Select(x => x.UserGroupId).ToArray() ?? Array.Empty<long>();

                  _authAccessor.Context.CheckUserGroupAccess(templateUserGroupsIds);

                  // The template to update is picked by matching its Id against the id argument.
                  var template = await _services.Manager.UpdateTemplateAsync(
                      x => x.Id == id,
                      (TBuilder activity) =>
                      {
                          BuildActivityBase(context, activity);
                          activity.WithVersion(context.GetArgument<ActivityDto>(ACTIVITY_ARG).Version);
                          BuildActivity(context, activity);
                      },
                      template =>
                      {
                          template.WithDisplayName(templateArg.DisplayName);
                          // An empty or missing list leaves the stored group permissions as they
                          // are. A non-empty list replaces them: groups not in it are removed
                          // first, then each listed group is added or overwritten. For example,
                          // stored groups 3 and 5 with input 3 and 7 end as 3 and 7.
                          if (!templateArg.UserGroupPermissions.IsNullOrEmpty())
                          {
                              long[] toKeepGroups = templateArg.UserGroupPermissions.Select(x => x.UserGroupId).ToArray();
                              template.RemoveUserGroupPermissions(x => !toKeepGroups.Contains(x.UserGroupId));
                              foreach (var item in templateArg.UserGroupPermissions)
                              {
                                  template.AddOrUpdateUserGroupPermissions(item.UserGroupId, group =>
                                  {
                                      group.CanDelete = item.CanDelete;
                                      group.CanModify = item.CanModify;
                                      group.CanManagePermissions = item.CanManagePermissions;
                                  });
                              }
                          }
                      }
                  );
                  return template;
              });
        }
    }
}

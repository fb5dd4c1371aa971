/*
 * Provides the operations nested under one template, whose id arrives as the parent field's source
 * value. Each field awaits an access check for that id before acting. Deleting removes the
 * template through the manager's repository, while setting permissions replaces the template's
 * user-group permission set inside an edit and returns the resulting list.
 */
using GraphQL;
using GraphQL.Types;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Dtos.Templates;
using AlraLio.Host.Services.Templates.Inputs;
using AlraLio.Host.Services.Templates.Types;

namespace AlraLio.Host.Services.Templates
{
    public class TemplateMutation : ObjectGraphType<long>
    {
        public TemplateMutation(
            IEntityAccessControl<Template> templateAc,
            IManager<Template, TemplateBuilder> templateManager)
        {
            Field<BooleanGraphType>("delete")
                .Description("Apaga o template")
                .ResolveAsync(
                    async ctx =>
                    {
                        // If this check throws, Remove is never reached, so the repository is only
                        // touched once the delete check has completed.
                        await templateAc.CheckCurrentUserCanDeleteAsync(ctx.Source);
                        templateManager.Repository.Remove(ctx.Source);

                        return true;
                    }
                );

            Field<ListGraphType<TemplateUserGroupPermissionsType>, IEnumerable<TemplateUserGroupPermissions>>("setUserGroupPermissions")
                .Description("Altera o conjunto de permissões de um template")
                .Argument<NonNullGraphType<ListGraphType<TemplateUserGroupPermissionsInput>>>
                    ("userGroupPermissions", "Conjunto de permissões dos grupos de usuário")
                .ResolveAsync(
                    async ctx =>
                    {
                        var userGroupPermissions = ctx.GetArgument<List<TemplateUserGroupPermissionsDto>>("userGroupPermissions");

                        await templateAc.CheckCurrentUserCanManagePermissionsAsync(ctx.Source);

                        // Inside the edit, groups absent from the submitted list are removed
                        // first, then each submitted group is added or updated with its three
                        // flags. Example: existing groups 1 and 2 with input for groups 2 and 3
                        // leaves group 2 updated, group 3 added and group 1 dropped.
                        var template = await templateManager.EditAsync(ctx.Source, _ =>
                        {
                            var userGroupIds = userGroupPermissions
                                .Select(x => x.UserGroupId)
                                .ToArray();

                            _.RemoveUserGroupPermissions(x => !userGroupIds.Contains(x.UserGroupId));

                            userGroupPermissions.IfNotNullOrEmptyForEach(i =>
                                _.AddOrUpdateUserGroupPermissions(i.UserGroupId, (group) =>
                                {
                                    group.CanDelete = i.CanDelete;
                                    group.CanManagePermissions = i.CanManagePermissions;
                                    group.CanModify = i.CanModify;
                                }));
                        });

                        // Reads the permissions from the template that EditAsync returns, so the
                        // response reflects the edited set.
                        return template.UserGroupPermissions;
                    }
                );
        }
    }
}

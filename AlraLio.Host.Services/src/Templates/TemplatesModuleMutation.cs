/*
 * Defines the root template mutations: "template" checks the current user's access to an id and
 * hands it on as the source of the nested template operations, while the deprecated "delete"
 * checks access and delete rights and then removes the template by id.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Host.Services.Templates
{
    public class TemplatesModuleMutation : ObjectGraphType
    {
        public TemplatesModuleMutation(
            IAuthContextAccessor auth,
            IEntityAccessControl<Template> templateAc,
            IUserContextRepository<Template> templates)
        {
            Field<TemplateMutation, long>("template")
                .Description("Operações feitas em templates")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do template")
                .Resolve(ctx =>
                {
                    var id = ctx.GetArgument<long>("id");
                    // Because the check runs here, every nested field under "template" only
                    // resolves after it returns, and then receives this id as its source.
                    templateAc.CheckUserHasAccess(auth.Context.CurrentUser, id);

                    return id;
                });
            Field<IdGraphType>("delete")
                .DeprecationReason("Utilizar template(id) { delete }")
                .Description("Apaga o template")
                .Argument<IdGraphType>("id", "Identificador do template")
                .ResolveAsync(async context =>
                {
                    var id = context.GetArgument<long>("id");
                    templateAc.CheckUserHasAccess(auth.Context.CurrentUser, id);
                    // The delete-rights check follows the general access check and precedes
                    // removal through the user-context repository.
                    await templateAc.CheckCurrentUserCanDeleteAsync(id);
                    templates.Remove(id);

                    return id;
                });
        }
    }
}

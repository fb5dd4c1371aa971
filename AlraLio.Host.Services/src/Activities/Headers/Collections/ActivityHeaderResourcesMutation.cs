/*
 * Exposes two mutations, createOrUpdate and delete, on the resources of one activity header, whose
 * id is the graph source. Both run the access-control check on that header id first. Both then
 * look for the resource by header id plus the name argument, since a name is unique within a
 * header. createOrUpdate passes the match predicate and a builder callback to the resource
 * manager. delete reads from the manager's repository and removes through it directly.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Host.Services.Activities.Resources.Inputs;
using AlraLio.Host.Services.Activities.Resources.Types;

namespace AlraLio.Host.Services.Activities.Headers.Collections
{
    internal class ActivityHeaderResourcesMutation : ObjectGraphType<long>
    {
        public ActivityHeaderResourcesMutation(IManager<ActivityResource, ActivityResourceBuilder> resources, IActivityAccessControl accessControl)
        {
            Field<ActivityResourceType, ActivityResource>()
                .Name("createOrUpdate")
                .Description("Cadastro ou atualização de um recurso, a criação ou atualização será " +
                "decidida com base no nome do recurso que é sempre unico para atividade")
                .Argument<NonNullGraphType<StringGraphType>>("name", "Nome lógico do recurso")
                .Argument<NonNullGraphType<ActivityResourceInput>>("data", "Informações do recurso")
                .ResolveAsync(async (ctx) =>
                {
                    // Runs before any lookup, so a caller without modify rights on this header
                    // reaches neither the repository nor the builder.
                    await accessControl.CheckCurrentUserCanModifyAsync(ctx.Source);
                    var name = ctx.GetArgument<string>("name");
                    var input = ctx.GetArgument<ActivityResourceDto>("data");

                    // The match uses the name argument, but the builder sets input.Name, so a
                    // different name in data renames the matched resource.
                    return await resources.EditOrCreateAsync(x => (x.ActivityHeaderId == ctx.Source)
                    && (x.Name == name), res =>
                    {
                        res.SetName(input.Name);
                        res.SetActivityHeaderId(ctx.Source);
                        res.SetDescription(input.Description);
                        res.SetDisplayName(input.DisplayName);
                        // Members are cleared and rebuilt from the input on each call, so the
                        // stored list follows the input instead of being merged with earlier
                        // members.
                        res.ClearMembers();
                        input.Members.IfNotNullOrEmptyForEach(
                        (inptMember) =>
                        {
                            res.AddMember(member =>
                            {
                                member.Description = inptMember.Description;
                                member.Signature = inptMember.Signature;
                            });
                        });
                    });
                });

            Field<IdGraphType>()
                .Name("delete")
                .Description("Apagar um recurso que pertence a esse header de atividade")
                .Argument<NonNullGraphType<StringGraphType>>("name", "Nome lógico do recurso")
                .ResolveAsync(async ctx =>
                {
                    await accessControl.CheckCurrentUserCanModifyAsync(ctx.Source);
                    var name = ctx.GetArgument<string>("name");
                    var resource = resources.Repository
                    .FirstOrDefault(x => (x.ActivityHeaderId == ctx.Source)
                    && (x.Name == name));

                    if (resource != null)
                    {
                        resources.Repository.Remove(resource);
                    }
                    // Returns the removed resource's id, or null when this header has no resource
                    // with that name.
                    return resource?.Id;
                });
        }
    }
}

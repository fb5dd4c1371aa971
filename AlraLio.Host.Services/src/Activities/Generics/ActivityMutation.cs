/*
 * Exposes mutation fields for a single activity, resolved against the activity id that the parent
 * field supplies as the graph source. The delete, clone and duplicate resolvers each await the
 * matching access-control check before touching the repository. The header field loads the
 * activity and passes its header id on as the source of ActivityHeaderMutation, so header changes
 * are nested under an activity.
 */
using GraphQL.Resolvers;
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Core.Domain.Builders;
using AlraLio.Host.Services.Activities.Headers;
using AlraLio.Host.Services.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Generics
{
    internal class ActivityMutation : ObjectGraphType<long>
    {
        public ActivityMutation(IActivityAccessControl accessControl, IRepository<Activity> repository, IActivityCloner activityCloner, IActivityDuplicator activityDuplicator)
        {
            Field<IdGraphType>()
                .Name("delete")
                .Description("Apagar a atividade")
                .ResolveAsync(async context =>
                {
                    await accessControl.CheckCurrentUserCanDeleteByActivityAsync(context.Source);
                    // Removal is keyed on the id itself, and that same id is returned as the field
                    // result.
                    repository.Remove(context.Source);
                    return context.Source;
                });

            Field<ActivityType>()
                .Name("clone")
                .Description("Faz um clone da versão da atividade para uma nova versão")
                .Argument<StringGraphType>("targetVersion", "Versão destino")
                .ResolveAsync(async context => 
                {
                    await accessControl.CheckCurrentUserCanCloneByActivityAsync(context.Source);
                    var targetVersion = context.GetArgument<string>("targetVersion");

                    var source = await repository.FindAsync(context.Source);
                    // Looks for an existing activity under the same header with the target
                    // version. For example, cloning to version "2" when the header already has "2"
                    // reuses that activity rather than adding a second one.
                    var result = await repository.FirstOrDefaultAsync(x => x.ActivityHeaderId == source.ActivityHeaderId && x.Version == targetVersion);
                    if (result == null)
                    {
                        // When no target exists, a new activity is built from the source at
                        // targetVersion and registered through Add.
                        result = activityCloner.Clone(source, targetVersion).Build<Activity>();
                        return repository.Add(result).Entity;
                    }
                    else
                    {
                        // When the target exists, the source is copied onto it and its version is
                        // set. It is returned without calling Add.
                        return activityCloner.CloneTo(source,result).WithVersion(targetVersion).Build<Activity>();
                    }
                });
            Field<ActivityType>()
                .Name("duplicate")
                .Description("Faz a duplicação da atividade")
                .ResolveAsync(async context =>
                {
                    await accessControl.CheckCurrentUserCanDuplicateByActivityAsync(context.Source);
                    var activity = await repository.FindAsync(context.Source);
                    // The duplicate is built from the loaded activity and added as a new entity.
                    var newActivity = activityDuplicator.Duplicate(activity).Build<Activity>();
                    var result = repository.Add(newActivity);
                    return result.Entity;
                });

            Field<ActivityHeaderMutation>()
                .Name("header")
                .Description("Alterações no cabecalho")
                .ResolveAsync(async context =>
                {
                    var source = await repository.FindAsync(context.Source);
                    // The header id becomes the source value for ActivityHeaderMutation's fields.
                    return source.ActivityHeaderId;
                });
        }
    }
}

/*
 * Exposes two GraphQL mutation fields for execution requests: push builds a new request and delete
 * marks an existing one as canceled. Both resolvers start by requiring a current user from the
 * injected user context. push looks up the activity and the server, serializes the environment
 * keys and reads the activity meta, then passes all of it into the request manager's builder
 * callback. delete loads the request, checks that the caller owns it and edits its status.
 */
using GraphQL;
using GraphQL.Types;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Dtos.Generics;
using AlraLio.Host.Services.Playback.Types;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Playback
{
    public class ExecutionQueueMutation : ObjectGraphType
    {
        /// <summary>
        /// The dependencies are captured by the resolver lambdas below, so they are used on each
        /// field call rather than at construction.
        /// </summary>
        public ExecutionQueueMutation(IUserContext userContext, IManager<ExecutionRequest, ExecutionRequestBuilder> requestManager,
                               IRepository<Activity> activities, IActivityMetaReader activityMetaReader, IRepository<Server> servers,
                               IEnvironmentKeysSerializer _environmentKeysExtractor)
        {
            Field<ExecutionRequestType, ExecutionRequest>("push")
                .Description("Enfileirar um pedido de execução")
                .Argument<NonNullGraphType<IdGraphType>>("environmentId", "Identificador do ambiente")
                .Argument<NonNullGraphType<IdGraphType>>("activityId", "Atividade que será executada")
                .Argument<NonNullGraphType<IdGraphType>>("serverId", "Identificador do servidor a ser enfileirado")
                .Argument<NonNullGraphType<ListGraphType<StringKeyValueInput>>>("parameters", "Parametros de execução da atividade")
                .ResolveAsync(async (context) =>
                {
                    // Checked before any argument is read, so an anonymous call fails without
                    // touching the repositories.
                    if (userContext.CurrentUser == null)
                    {
                        throw new ExecutionError("O usuário deve estar logado para essa operação");
                    }

                    var environmentId = context.GetArgument<long>("environmentId");
                    var activityId = context.GetArgument<long>("activityId");
                    var serverId = context.GetArgument<long>("serverId");
                    // The list is non-null by schema but may be empty; an empty list becomes an
                    // empty parameter dictionary.
                    var parameters = context.GetArgument<List<StringKeyValueDto>>("parameters");

                    var activity = await activities.FindAsync(activityId);
                    var server = await servers.FindAsync(serverId);

                    // Both lookups run before this check, and a missing entity of either kind
                    // gives the same error. The environment id is not looked up here; it goes
                    // straight to the serializer.
                    if (activity == null || server == null)
                    {
                        throw new ExecutionError("O identificador da atividade ou do servidor são inválidos");
                    }


                    var environmentKeys = await _environmentKeysExtractor.Serialize(environmentId);
                    var activityMeta = activityMetaReader.GetMeta(activity);


                    // The builder gets the activity by its meta serial and the server by its name
                    // rather than by id. ToDictionary throws if two parameters share a key, e.g.
                    // two entries both keyed "mode".
                    var request = requestManager.Create(req =>
                    {
                        req.SetActivitySerial(activityMeta.Serial);
                        req.SetEnvironment(environmentKeys);
                        req.SetParameters(parameters.ToDictionary(x => x.Key, x => x.Value));
                        req.SetUserId(userContext.CurrentUser.Id);
                        req.SetServerName(server.Name);
                    });

                    return request;
                });

            Field<IdGraphType>("delete")
                .Description("Cancelar a execução de uma atividade")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do pedido de execução")
                .ResolveAsync(async (context) =>
                {
                    if (userContext.CurrentUser == null)
                    {
                        throw new ExecutionError("O usuário deve estar logado para essa operação");
                    }

                    var id = context.GetArgument<long>("id");
                    var request = await requestManager.Repository.FindAsync(id);

                    if (request == null)
                    {
                        throw new ExecutionError("O identificador do pedido de execução é inválido");
                    }

                    // Only the user whose id is stored on the request may cancel it.
                    if (request.UserId != userContext.CurrentUser.Id)
                    {
                        throw new ExecutionError("O usuário não tem permisão para essa operação");
                    }

                    await requestManager.EditAsync(id, req => req.SetStatus(ExecutionRequestStatus.Canceled));

                    // The resolver result is typed as object, so the long id is boxed explicitly;
                    // it echoes the argument, not a value read back after the edit.
                    return (object)id;
                });
        }
    }
}

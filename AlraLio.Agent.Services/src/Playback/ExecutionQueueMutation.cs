/*
 * Exposes two GraphQL mutation fields backed by the injected execution-request manager. "push"
 * builds a new request from the input and returns its id. "delete" edits an existing request and
 * returns its id. Each call goes straight through the manager, and nothing is kept between calls.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Net;
using AlraLio.Agent.Services.Playback.Inputs;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Dtos.Generics;
using AlraLio.Dtos.Playback;

namespace AlraLio.Agent.Services.Playback
{
    public class ExecutionQueueMutation : ObjectGraphType
    {
        public ExecutionQueueMutation(IManager<ExecutionRequest, ExecutionRequestBuilder> requestManager)
        {
            Field<IdGraphType>()
                .Name("push")
                .Description("Operação para enfileirar o pedido de execução")
                .Argument<EnqueueExecutionInput>("data", "Informação do que e como deve ser executado")
                .Resolve(ctx =>
                {
                    // The argument is declared with the enqueue input graph type but read as the
                    // DTO, and GetArgument converts the parsed value to that type.
                    ExecutionRequestDto input = ctx.GetArgument < ExecutionRequestDto> ("data");
                    ExecutionRequest entity = requestManager.Create(req =>
                    {
                        req.SetId(input.Id);
                        req.SetActivitySerial(input.ActivitySerial);
                        req.SetEnvironment(input.Environment.ToDictionary());
                        req.SetParameters(input.Parameters.ToDictionary());
                        // Every pushed request is stamped with the host name of the machine that
                        // received it, not a name sent by the caller.
                        req.SetServerName(Dns.GetHostName());
                    });

                    return entity.Id;
                });

            Field<IdGraphType>()
                .Name("delete")
                .Description("Cancela/apagar um pedido de execução")
                .Argument<NonNullGraphType<IdGraphType>>("id","Identificador do pedido de execução")
                .ResolveAsync(async ctx =>
                {
                    long id = ctx.GetArgument<long>("id");

                    // The request is not removed. The edit only sets its status to Canceled.
                    ExecutionRequest entity = await requestManager.EditAsync(id, req=>
                    {
                        req.SetStatus(ExecutionRequestStatus.Canceled);
                    });

                    return entity.Id;
                });
        }
    }
}

/*
 * Exposes a setStatus mutation that overwrites the status of an execution request by id through
 * the request manager and echoes the new value back.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Dtos.Playback;

namespace AlraLio.Host.Services.Playback
{
    public class ExecutionRequestMutation : ObjectGraphType
    {
        public ExecutionRequestMutation(IManager<ExecutionRequest, ExecutionRequestBuilder> requestManager)
        {
            Field<EnumerationGraphType<ExecutionRequestStatusDto>>("setStatus")
                .Description("Atualiza o status de um pedido de execução")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do pedido de execução")
                .Argument<NonNullGraphType<EnumerationGraphType<ExecutionRequestStatusDto>>>("value", "Novo valor do status de execução")
                .ResolveAsync(async (context) =>
                {
                    var id = context.GetArgument<long>("id");
                    var value = context.GetArgument<ExecutionRequestStatusDto>("value");

                    // The DTO enum becomes the domain enum through a plain numeric cast, so both
                    // enums must keep the same underlying value for each status.
                    await requestManager.EditAsync(id, req => req.SetStatus((ExecutionRequestStatus)value));

                    // Returns the requested value rather than re-reading the stored status.
                    return (object)value;
                });
        }
    }
}

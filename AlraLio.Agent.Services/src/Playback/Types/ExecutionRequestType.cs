/*
 * Maps an ExecutionRequest entity to a GraphQL object, resolving each field from the source: id,
 * server name, activity serial, the environment and parameter key-value lists, status as an enum,
 * and the user id.
 */
using GraphQL.Types;
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Agent.Services.Playback.Types
{
    public class ExecutionRequestType : ObjectGraphType<ExecutionRequest>
    {
        public ExecutionRequestType()
        {
            // The id is read through a cast to the Entity base type.
            Field<IdGraphType>().Name("id").Resolve(x => ((Entity)x.Source).Id);
            Field(x => x.ServerName);
            Field(x => x.ActivitySerial);
            Field<ListGraphType<StringKeyValueType>>().Name("Environment").Resolve(x => x.Source.Environment);
            Field<ListGraphType<StringKeyValueType>>().Name("Parameters").Resolve(x => x.Source.Parameters);
            Field<EnumerationGraphType<Domain.Playback.ValueObjects.ExecutionRequestStatus>>().Name("Status").Resolve(x => x.Source.Status);
            Field<IdGraphType>().Name("UserId").Resolve(x => x.Source.UserId);
        }
    }
}

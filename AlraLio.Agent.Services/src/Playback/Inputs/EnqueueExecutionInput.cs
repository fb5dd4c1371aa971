/*
 * Defines the GraphQL input that binds to ExecutionRequestDto: a required Id, ActivitySerial
 * inferred from the DTO property, and optional lists of non-null string key-value entries for
 * Environment and Parameters.
 */
using GraphQL.Types;
using System;
using AlraLio.Dtos.Playback;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Agent.Services.Playback.Inputs
{
    public class EnqueueExecutionInput : InputObjectGraphType<ExecutionRequestDto>
    {
        public EnqueueExecutionInput()
        {
            Field<NonNullGraphType<IdGraphType>>().Name("Id");
            Field(x => x.ActivitySerial);
            Field<ListGraphType<NonNullGraphType<StringKeyValueInput>>>().Name("Environment");
            Field<ListGraphType<NonNullGraphType<StringKeyValueInput>>>().Name("Parameters");
        }
    }
}

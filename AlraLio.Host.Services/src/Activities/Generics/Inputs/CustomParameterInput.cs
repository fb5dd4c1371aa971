/*
 * Maps a GraphQL input object onto CustomParameterDto; every field is declared without nullable:
 * true, and Type is exposed as a GraphQL enum.
 */
using GraphQL;
using GraphQL.Types;
using System;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Generics.Inputs
{
    internal class CustomParameterInput : InputObjectGraphType<CustomParameterDto>
    {
        public CustomParameterInput()
        {
            Field(x => x.DefaultValueJson);
            Field(x => x.Label);
            Field(x => x.Name);
            Field(x => x.Required);
            // The enum values come from ActivityParameterTypeDto, which the builder extension
            // later casts to the engine's parameter type.
            Field<EnumerationGraphType<ActivityParameterTypeDto>>("Type");
        }
    }
}

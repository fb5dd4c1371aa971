/*
 * Describes one activity parameter to GraphQL: its default value as JSON, label, name, whether it
 * is required, and its kind as an enum.
 */
using GraphQL.Types;
using System;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    internal class ActivityParameterType : ObjectGraphType<ActivityParameter>
    {
        public ActivityParameterType()
        {
            // The GraphQL type name is set to the entity's name rather than to this class's name.
            Name = nameof(ActivityParameter);
            Field<string>(x => x.DefaultValueJson);
            Field<string>(x => x.Label);
            Field<string>(x => x.Name);
            Field<bool>(x => x.Required);
            // Fully qualified because inside this class the short name ActivityParameterType
            // refers to the class itself, not to the engine's enum of the same name.
            Field<EnumerationGraphType<global::AlraLio.Engine.Activities.Parameters.ActivityParameterType>>(nameof(ActivityParameter.Type));
        }
    }
}

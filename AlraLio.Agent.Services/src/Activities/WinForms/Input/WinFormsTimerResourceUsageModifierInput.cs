using System.Collections.Generic;
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsTimerResourceUsageModifierInput : InputObjectGraphType<WinFormsTimerResourceUsageModifier>
    {
        public WinFormsTimerResourceUsageModifierInput()
        {
            Field<IntGraphType>()
                .Name("UsagePercent");

            Field<IntGraphType>()
                .Name("Multiplier");
        }

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}

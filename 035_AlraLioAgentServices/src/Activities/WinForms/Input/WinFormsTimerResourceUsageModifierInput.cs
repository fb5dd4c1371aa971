using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsTimerResourceUsageModifierInput : InputObjectGraphType<WinFormsTimerResourceUsageModifier>
    {
        public WinFormsTimerResourceUsageModifierInput()
        {
            Field<IntGraphType>()
                .Name("UsagePercent")
                .Resolve(x => x.Source.UsagePercent);

            Field<IntGraphType>()
                .Name("Multiplier")
                .Resolve(x => x.Source.Multiplier);
        }
    }
}

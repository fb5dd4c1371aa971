/*
 * GraphQL output type that exposes a resource usage modifier's UsagePercent and Multiplier as
 * integers.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Types
{
    public class WinFormsTimerResourceUsageModifierType : ObjectGraphType<WinFormsTimerResourceUsageModifier>
    {
        public WinFormsTimerResourceUsageModifierType()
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

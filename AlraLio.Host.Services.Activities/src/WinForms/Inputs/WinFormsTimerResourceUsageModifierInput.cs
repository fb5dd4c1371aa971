/*
 * GraphQL input for a resource usage modifier with two required integers, UsagePercent and
 * Multiplier, used for both the CPU and the memory modifier of a script activity.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Inputs
{
    public class WinFormsTimerResourceUsageModifierInput : InputObjectGraphType<WinFormsTimerResourceUsageModifierDto>
    {
        public WinFormsTimerResourceUsageModifierInput()
        {
            Field<NonNullGraphType<IntGraphType>>()
                .Name("UsagePercent");
            Field<NonNullGraphType<IntGraphType>>()
                .Name("Multiplier");
        }
    }
}

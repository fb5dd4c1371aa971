/*
 * Describes the "data" argument for creating or updating a WinForms script activity. On top of the
 * fields from ActivityInput, it requires the action list, two timers, and the CPU and memory usage
 * modifiers. The mutation converts each of these from its DTO.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.WinForms.Inputs
{
    class WinFormsScriptActivityInput : ActivityInput<WinFormsScriptActivityDto>
    {
        public WinFormsScriptActivityInput()
        {
            // The list itself is required, but its items are not declared non-null.
            Field<NonNullGraphType<ListGraphType<WinFormsActionInput>>>()
                .Name("Actions");

            Field<NonNullGraphType<WinFormsTimerInput>>()
                .Name("TimeBetweenActionsTimeoutTimer");
            Field<NonNullGraphType<WinFormsTimerInput>>()
                .Name("TimeBetweenWindowsTimeoutTimer");

            Field<NonNullGraphType<WinFormsTimerResourceUsageModifierInput>>()
                .Name("CpuUsageModifier");
            Field<NonNullGraphType<WinFormsTimerResourceUsageModifierInput>>()
                .Name("MemoryUsageModifier");
        }
    }
}

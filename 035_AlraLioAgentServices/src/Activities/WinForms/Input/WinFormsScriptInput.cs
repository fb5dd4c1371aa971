using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsScriptInput : InputObjectGraphType<IWinFormsScriptInput>
    {
        public WinFormsScriptInput()
        {
            Field<ListGraphType<WinFormsActionInput>>()
                .Name("Actions")
                .Resolve(x => x.Source.Actions);

            Field<WinFormsTimerInput>()
                .Name("TimeBetweenActionsTimeoutTimer")
                .Resolve(x => x.Source.TimeBetweenActionsTimeoutTimer);

            Field<WinFormsTimerInput>()
                .Name("TimeBetweenWindowsTimeoutTimer")
                .Resolve(x => x.Source.TimeBetweenWindowsTimeoutTimer);

            Field<WinFormsTimerResourceUsageModifierInput>()
                .Name("CpuUsageModifier")
                .Resolve(x => x.Source.CpuUsageModifier);

            Field<WinFormsTimerResourceUsageModifierInput>()
                .Name("MemoryUsageModifier")
                .Resolve(x => x.Source.MemoryUsageModifier);
        }
    }
}

/*
 * Defines the GraphQL input for a WinForms script: a list of actions, two timer settings for waits
 * between actions and between windows, and CPU and memory usage modifiers. The two timers share
 * one input type and the two modifiers share another, so changing either type reshapes both of its
 * fields.
 */
using System.Collections.Generic;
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
                .Name("Actions");

            Field<WinFormsTimerInput>()
                .Name("TimeBetweenActionsTimeoutTimer");

            Field<WinFormsTimerInput>()
                .Name("TimeBetweenWindowsTimeoutTimer");

            Field<WinFormsTimerResourceUsageModifierInput>()
                .Name("CpuUsageModifier");

            Field<WinFormsTimerResourceUsageModifierInput>()
                .Name("MemoryUsageModifier");
        }

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}

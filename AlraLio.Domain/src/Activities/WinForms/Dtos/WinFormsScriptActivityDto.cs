/*
 * Transport shape of a WinForms script activity. It extends ActivityDto with actions kept as JSON
 * strings, plus DTOs for the two timers and the two resource-usage modifiers, each of which has
 * its own conversion method.
 */
using System.Collections.Generic;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Domain.Activities.WinForms.Dtos
{
    public class WinFormsScriptActivityDto : ActivityDto
    {
        public IEnumerable<WinFormsScriptActionDto> Actions { get; set; }

        public WinFormsTimerDto TimeBetweenActionsTimeoutTimer { get; set; }

        public WinFormsTimerDto TimeBetweenWindowsTimeoutTimer { get; set; }

        public WinFormsTimerResourceUsageModifierDto CpuUsageModifier { get; set; }

        public WinFormsTimerResourceUsageModifierDto MemoryUsageModifier { get; set; }
    }
}

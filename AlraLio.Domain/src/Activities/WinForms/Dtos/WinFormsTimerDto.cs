/*
 * Converts a timer description into a WinFormsTimer.
 */
using System;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Domain.Activities.WinForms.Dtos
{
    public class WinFormsTimerDto
    {
        public WinFormsTimerStrategyDto Strategy { get; set; }

        public int[] Values { get; set; }

        public WinFormsTimer ConvertToWinFormsTimer()
        {
            var timer = new WinFormsTimer();

            // Static reads only Values[0]. Any other strategy reads Values[0] and Values[1] as the
            // Random arguments, so Values then needs at least two entries.
            if (Strategy == WinFormsTimerStrategyDto.Static)
                timer.Static(Values[0]);
            else
                timer.Random(Values[0], Values[1]);

            return timer;
        }
    }
}

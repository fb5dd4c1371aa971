/*
 * Scales a timer's value by a multiplier while a tracked resource's usage is at or above a
 * threshold. The resource and the timer must be bound, through the four-argument constructor or
 * the Bind methods, before Value or Diff is read; otherwise those reads throw
 * InvalidOperationException. Value and Diff sample the usage afresh on every read.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.ResourceMonitoring;

namespace AlraLio.Engine.WinForms
{
    public class WinformsTimerResourceUsageModifierInput : IWinformsTimerResourceUsageModifierInput
    {
        private IWinFormsResourceUsageTracker _resource;
        private IWinFormsTimerInput _timer;

        public int UsagePercent { get; set; }
        public int Multiplier { get; set; }
        public int Value => GetValue();
        public int Diff => GetValue() - _timer.Value;

        public void BindResource(IWinFormsResourceUsageTracker resource)
        {
            _resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }
        public void BindTimer(IWinFormsTimerInput timer)
        {
            _timer = timer ?? throw new ArgumentNullException(nameof(timer));
        }

        public WinformsTimerResourceUsageModifierInput(
           int usagePercent,
           int multiplier,
           IWinFormsResourceUsageTracker resource,
           IWinFormsTimerInput timer) : this(usagePercent, multiplier)
        {
            _resource = resource ?? throw new ArgumentNullException(nameof(resource));
            _timer = timer ?? throw new ArgumentNullException(nameof(timer));
        }

        public WinformsTimerResourceUsageModifierInput(
            int usagePercent,
            int multiplier)
        {
            UsagePercent = usagePercent;
            Multiplier = multiplier;
        }

        /// <summary>
        /// Copies only the threshold and the multiplier, so the copy still needs its own resource
        /// and timer bound.
        /// </summary>
        public WinformsTimerResourceUsageModifierInput(
          IWinformsTimerResourceUsageModifierInput input) : this(input.UsagePercent, input.Multiplier)
        {
        }

        private int GetValue()
        {
            if (_resource == null)
            {
                throw new InvalidOperationException("No resource binded");
            }
            if (_timer == null)
            {
                throw new InvalidOperationException("No timer binded");
            }

            // With UsagePercent 80, Multiplier 2 and a timer of 5, usage 85 gives Value 10 and
            // Diff 5, while usage 50 gives Value 5 and Diff 0.
            var modifier = _resource.GetUsagePercent() >= UsagePercent ? Multiplier : 1;

            return _timer.Value * modifier;
        }
    }
}

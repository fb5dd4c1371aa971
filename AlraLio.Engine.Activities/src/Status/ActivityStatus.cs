/*
 * Records an activity's progress as an ordered list of stages, each with a step, a message and a
 * UTC time, plus a separate list of alerts. Most read-only properties derive from the stages: the
 * latest gives the message and current step, and the first gives the start time. AddStage raises
 * TotalSteps when a higher step arrives. SetCompleted and SetFailed set terminal flags and raise
 * Change, while stage and alert additions raise their own events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Engine.Activities.Status
{
    public class ActivityStatus : IActivityStatus
    {
        private readonly ActivityStatusSettings _settings = new ActivityStatusSettings();

        private readonly ICollection<ActivityStatusAlert> _alerts = new List<ActivityStatusAlert>();
        private readonly ICollection<ActivityStatusStage> _stages = new List<ActivityStatusStage>();

        public string CurrentMessage => _stages.LastOrDefault()?.Message;

        public DateTime? StartedAt => _stages.FirstOrDefault()?.Timestamp;

        /// <summary>
        /// Null while neither completed nor failed; otherwise the time of the last stage, so a
        /// failure without any stage reads as null here.
        /// </summary>
        public DateTime? FinishedAt => IsCompleted || IsFailed ? _stages.LastOrDefault()?.Timestamp : default(DateTime?);

        public int CurrentStep => _stages.LastOrDefault()?.Step ?? 0;

        public int TotalSteps => _settings.TotalSteps;

        /// <summary>
        /// TotalSteps never falls below 1, so there is no division by zero; step 2 of 4 gives 0.5.
        /// </summary>
        public double Progress => (double)CurrentStep / TotalSteps;

        /// <summary>
        /// Neither property checks failure: a failed status with no stage reads as pending, and one
        /// failed at step 2 still reads as running.
        /// </summary>
        public bool IsPending => CurrentStep == 0 && !IsCompleted;

        public bool IsRunning => CurrentStep > 0 && !IsCompleted;

        public bool IsCompleted { get; private set; }

        public bool IsFailed { get; private set; }

        public IEnumerable<IActivityStatusStage> Stages => _stages;

        public bool HasAlerts => _alerts.Any();

        public IEnumerable<IActivityStatusAlert> Alerts => _alerts;

        public event EventHandler<(IActivityStatus Status, IActivityStatusStage Stage)> StageCreated;

        public event EventHandler<(IActivityStatus Status, IActivityStatusAlert Alert)> AlertCreated;

        public event EventHandler<IActivityStatus> Change;


        public void SetCompleted()
        {
            // IsCompleted is set before the check, so a call with no stages throws yet leaves the
            // status marked completed.
            IsCompleted = true;

            if (!Stages.Any())
            {
                throw new InvalidOperationException("Só é possivel concluir com ao menos um passo");
            }

            Change?.Invoke(this, this);
        }

        public void SetCompleted(string message)
        {
            // Adding the stage at TotalSteps first makes the guard pass and brings Progress to 1.
            AddStage(TotalSteps, message);
            SetCompleted();
        }

        public void SetFailed()
        {
            IsFailed = true;
            Change?.Invoke(this, this);
        }

        public void SetFailed(string message)
        {
            // Failure is logged at the current step, so Progress stays where it stopped; with no
            // earlier stage that step is 0.
            AddStage(CurrentStep, message);
            SetFailed();
        }

        public IActivityStatusStage AddStage(int step, string message)
        {
            // Higher steps grow the total: step 5 with TotalSteps 3 sets it to 5. Lower steps are
            // accepted as they are, so CurrentStep can go down.
            if (step > TotalSteps)
            {
                _settings.TotalSteps = step;
            }

            var stage = new ActivityStatusStage(step, message);
            _stages.Add(stage);
            StageCreated?.Invoke(this, (this, stage));
            return stage;
        }

        /// <summary>
        /// Settings are changed in place, and the TotalSteps setter ignores values below the
        /// current total.
        /// </summary>
        public void Configure(Action<ActivityStatusSettings> configurer)
        {
            configurer(_settings);
            Change?.Invoke(this, this);
        }

        public IActivityStatusAlert AddAlert(int step, string message)
        {
            var alert = new ActivityStatusAlert(step, message);
            _alerts.Add(alert);
            AlertCreated?.Invoke(this, (this, alert));
            return alert;
        }
    }
}

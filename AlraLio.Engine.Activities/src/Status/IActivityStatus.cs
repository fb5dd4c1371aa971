using System;
using System.Collections.Generic;

namespace AlraLio.Engine.Activities.Status
{
    /// <summary>
    /// Progress, stages and alerts of one running activity.
    /// </summary>
    public interface IActivityStatus
    {
        event EventHandler<(IActivityStatus Status, IActivityStatusStage Stage)> StageCreated;
        event EventHandler<(IActivityStatus Status, IActivityStatusAlert Alert)> AlertCreated;
        event EventHandler<IActivityStatus> Change;

        string CurrentMessage { get; }
        DateTime? StartedAt { get; }
        DateTime? FinishedAt { get; }

        /// <summary>
        /// Значение текущего шага.
        /// </summary>
        int CurrentStep { get; }

        /// <summary>
        /// Полное количество шагов.
        /// </summary>
        int TotalSteps { get; }

        /// <summary>
        /// Derived from CurrentStep and TotalSteps.
        /// </summary>
        double Progress { get; }


        // -- состояния
        bool IsPending { get; }
        bool IsRunning { get; }
        bool IsCompleted { get; }
        bool IsFailed { get; }
        bool HasAlerts { get; }


        IEnumerable<IActivityStatusStage> Stages { get; }
        IEnumerable<IActivityStatusAlert> Alerts { get; }


        /// <summary>
        /// Each stage records its step and message and raises StageCreated.
        /// </summary>
        IActivityStatusStage AddStage(int step, string message);
        IActivityStatusAlert AddAlert(int step, string message);


        void SetCompleted();
        void SetCompleted(string message);

        /// <summary>
        /// Failure is a separate terminal state from completion.
        /// </summary>
        void SetFailed();
        void SetFailed(string message);

        /// <summary>
        /// Settings are applied through a callback.
        /// </summary>
        void Configure(Action<ActivityStatusSettings> configurer);
    }
}

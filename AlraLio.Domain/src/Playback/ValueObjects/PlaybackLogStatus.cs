/*
 * Value objects that record a playback's progress and outcome: a status holding timestamped stages
 * and alerts plus step counters, and a collection of test results carrying JSON data. The status
 * derives its message, start time and finish time from the stages by sorting on timestamp at every
 * read, so the order in which stages are added does not matter. It stores nothing beyond the
 * lists, the flag and the counters. Alerts share the stage shape but are kept in their own list
 * and never feed the derived values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace AlraLio.Domain.Playback.ValueObjects
{
    public class PlaybackLogStatus
    {
        /// <summary>
        /// Gives the latest stage's message, or an empty string when there are no stages; OrderBy
        /// is stable, so among stages with equal timestamps the one added last wins.
        /// </summary>
        public string CurrentMessage => Stages.OrderBy(x => x.Timestamp).LastOrDefault()?.Message ?? string.Empty;
        public DateTime? StartedAt => Stages.OrderBy(x => x.Timestamp).FirstOrDefault()?.Timestamp;
        /// <summary>
        /// Set only once the flag is Completed or Failed, and then taken from the latest stage
        /// timestamp, so it is still null if no stage exists.
        /// </summary>
        public DateTime? FinishedAt => CurrentStatus == PlaybackLogStatusFlag.Completed || CurrentStatus == PlaybackLogStatusFlag.Failed ? Stages.OrderBy(x => x.Timestamp).LastOrDefault()?.Timestamp : null;
        public int CurrentStep { get; set; }
        /// <summary>
        /// The fraction CurrentStep/TotalSteps, with no clamping: step 3 of 4 gives 0.75 and step 5
        /// of 4 gives 1.25, while step 0 returns 0 before any division.
        /// </summary>
        public double Progress
        {
            get
            {
                if (CurrentStep == 0) return 0;

                var doubleCurrent = (double)CurrentStep;
                var doubleTotal = (double)TotalSteps;

                return doubleCurrent / doubleTotal;
            }
        }

        public ICollection<PlaybackLogStatusStage> Stages { get; set; } = new List<PlaybackLogStatusStage>();
        public ICollection<PlaybackLogStatusAlert> Alerts { get; set; } = new List<PlaybackLogStatusAlert>();
        public PlaybackLogStatusFlag CurrentStatus { get; set; } = PlaybackLogStatusFlag.Pending;
        /// <summary>
        /// Defaults to 1, so a status that never sets a total divides by one.
        /// </summary>
        public int TotalSteps { get; set; } = 1;

        /// <summary>
        /// Each AddStage overload builds a stage and appends it to Stages; without a timestamp the
        /// stage gets the current UTC time, and a null message throws ArgumentNullException.
        /// </summary>
        public PlaybackLogStatusStage AddStage(int step, string message)
        {
            var stage = new PlaybackLogStatusStage(step, message);
            Stages.Add(stage);

            return stage;
        }

        public PlaybackLogStatusStage AddStage(int step, string message, DateTime timestamp)
        {
            var stage = new PlaybackLogStatusStage(step, message, timestamp);
            Stages.Add(stage);

            return stage;
        }

        public PlaybackLogStatusStage AddStage(int step, string message, DateTime timestamp, Guid bagId)
        {
            var stage = new PlaybackLogStatusStage(step, message, timestamp, bagId);
            Stages.Add(stage);

            return stage;
        }

        /// <summary>
        /// Alerts go to Alerts, not Stages, so they never change CurrentMessage, StartedAt or
        /// FinishedAt.
        /// </summary>
        public PlaybackLogStatusAlert AddAlert(int step, string message, DateTime timestamp)
        {
            var stage = new PlaybackLogStatusAlert(step, message, timestamp);
            Alerts.Add(stage);

            return stage;
        }

        public PlaybackLogStatusAlert AddAlert(int step, string message, DateTime timestamp, Guid bagId)
        {
            var stage = new PlaybackLogStatusAlert(step, message, timestamp, bagId);
            Alerts.Add(stage);

            return stage;
        }

        public bool IsCompleted()
        {
            return CurrentStatus == PlaybackLogStatusFlag.Completed;
        }
    }

    public class PlaybackLogStatusAlert : PlaybackLogStatusStage
    {
        public PlaybackLogStatusAlert() { }

        public PlaybackLogStatusAlert(int currentStep, string message) : base(currentStep, message)
        {
        }

        public PlaybackLogStatusAlert(int currentStep, string message, DateTime timestamp) : base(currentStep, message, timestamp)
        {
        }

        public PlaybackLogStatusAlert(int currentStep, string message, DateTime timestamp, Guid bagId) : base(currentStep, message, timestamp, bagId)
        {
        }
    }

    public class PlaybackLogStatusStage
    {
        public Guid BagId { get; set; }
        public int Step { get; set; }
        public string Message { get; set; }
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Every other constructor chains here, so Timestamp starts at the current UTC time and
        /// only the timestamp overloads replace it.
        /// </summary>
        public PlaybackLogStatusStage()
        {
            Timestamp = DateTime.UtcNow;
        }

        public PlaybackLogStatusStage(int currentStep, string message) : this()
        {
            Step = currentStep;
            Message = message ?? throw new ArgumentNullException(nameof(message));
        }

        public PlaybackLogStatusStage(int currentStep, string message, DateTime timestamp) : this(currentStep, message)
        {
            Timestamp = timestamp;
        }

        public PlaybackLogStatusStage(int currentStep, string message, DateTime timestamp, Guid bagId) : this(currentStep, message, timestamp)
        {
            BagId = bagId;
        }
    }

    public class PlaybackLogTestResult
    {
        public Guid BagId { get; set; }
        public PlaybackLogTestResultFlag Result { get; set; }
        public string Description { get; set; }
        public string DataJson { get; set; }

        /// <summary>
        /// Deserializes DataJson with Json.NET on every call, so each call returns a new object,
        /// and edits to that object do not change DataJson.
        /// </summary>
        public T GetData<T>()
        {
            return JsonConvert.DeserializeObject<T>(DataJson);
        }
    }

    public class PlaybackLogTests : IEnumerable<PlaybackLogTestResult>
    {
        public ICollection<PlaybackLogTestResult> Items { get; set; } = new List<PlaybackLogTestResult>();
        /// <summary>
        /// The overall result is set separately from Items; AddItem never updates it, and it stays
        /// null until it is assigned.
        /// </summary>
        public PlaybackLogTestResultFlag? Result { get; set; }

        public PlaybackLogTestResult AddItem(PlaybackLogTestResultFlag result, string description, string dataJson)
        {
            var item = new PlaybackLogTestResult
            {
                Result = result,
                DataJson = dataJson,
                Description = description
            };

            Items.Add(item);
            return item;
        }

        public PlaybackLogTestResult AddItem(PlaybackLogTestResultFlag result, string description, string dataJson, Guid bagId)
        {
            var item = new PlaybackLogTestResult
            {
                Result = result,
                DataJson = dataJson,
                Description = description,
                BagId = bagId
            };

            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Enumerating this object enumerates Items directly, so foreach and LINQ over it see the
        /// same items as Items.
        /// </summary>
        public IEnumerator<PlaybackLogTestResult> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

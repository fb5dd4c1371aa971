/*
 * Works through a queue of activities for one serialization, starting with the root, and runs the
 * load delegate registered for each activity's exact runtime type. Loaders may call Enqueue with
 * further activities, which join the same loop. An activity that is already queued or already
 * processed is skipped, so cyclic links still end.
 */
using System;

namespace AlraLio.Domain.Activities.Serialization
{
    using System.Collections.Generic;
    using AlraLio.Core.DependencyInjection;
    using AlraLio.Domain.Activities.Entities;

    public class SerializationLoadContext
    {
        public SerializationLoadContext(Activity rootActivity, 
                                        IServiceAccessor services,
                                        IDictionary<Type, Action<Activity, SerializationLoadContext>> loaders)
        {
            RootActivity = rootActivity ?? throw new ArgumentNullException(nameof(rootActivity));
            Services = services ?? throw new ArgumentNullException(nameof(services));
            _loaders = loaders ?? throw new ArgumentNullException(nameof(loaders));
            Enqueue(rootActivity);
        }

        public Activity RootActivity { get; }
        public IServiceAccessor Services { get; }

        public void Enqueue(Activity activity)
        {
            if (!_queue.Contains(activity) && !_loaded.Contains(activity))
            {
                _queue.Enqueue(activity);
            }
        }

        public Activity Dequeue()
        {
            var current = _queue.Dequeue();

            // The activity is marked loaded before its loader runs, so a loader that enqueues that
            // same activity adds nothing. Dequeue throws InvalidOperationException on an empty
            // queue.
            _loaded.Add(current);

            return current;
        }

        public void Load()
        {
            while (_queue.Count > 0)
            {
                var current = Dequeue();
                var type = current.GetType();

                // Types with no entry are dequeued and skipped.
                if (_loaders.TryGetValue(type, out var loader))
                {
                    loader(current, this);
                }
            }
        }

        private readonly Queue<Activity> _queue
            = new Queue<Activity>();

        private readonly List<Activity> _loaded
            = new List<Activity>();
        private readonly IDictionary<Type, Action<Activity, SerializationLoadContext>> _loaders;
    }
}

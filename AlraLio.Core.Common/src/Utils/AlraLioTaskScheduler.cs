/*
 * Task scheduler that runs every queued task one at a time, in queue order, on a single thread
 * started by its constructor. QueueTask feeds a BlockingCollection, and that thread consumes it
 * until Dispose marks it complete.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace AlraLio.Core.Common.Utils
{
    public sealed class AlraLioTaskScheduler : TaskScheduler, IDisposable
    {
        public AlraLioTaskScheduler()
        {
            _tasksCollection = new BlockingCollection<Task>();

            _thread = new Thread(Execute);

            if (!_thread.IsAlive)
                _thread.Start();
        }

        private void Execute()
        {
            foreach (var task in _tasksCollection.GetConsumingEnumerable())
                TryExecuteTask(task);
        }

        private readonly BlockingCollection<Task> _tasksCollection;

        private readonly Thread _thread;

        protected override void QueueTask(Task task)
        {
            _tasksCollection.Add(task);
        }

        /// <summary>
        /// Refusing inline execution keeps every task on the dedicated thread.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _tasksCollection.ToArray();
        }

        /// <summary>
        /// When called from the worker thread itself, it skips Join, which would wait on its own
        /// thread forever; otherwise it waits for the remaining queued tasks to finish, then
        /// disposes the collection.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            _tasksCollection.CompleteAdding();
            if (Thread.CurrentThread == _thread)
                return;
            _thread.Join();
            _tasksCollection.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

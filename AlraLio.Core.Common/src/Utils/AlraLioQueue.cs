/*
 * Queue that raises EnqueueItem after an item is added and DequeueItem after one is removed, and
 * remembers the item enqueued last. Enqueue and Dequeue hide the base members, so calls made
 * through a Queue<T> reference raise no events and leave the last item unchanged.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Core.Common.Utils
{
    /// <summary>
    /// Fila que adiciona evento para quando os itens da fila forem acessados, afim de armazenar ações do teste status node.  
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class AlraLioQueue<T> : Queue<T>
    {
        public event EventHandler<AlraLioQueueEventArgs<T>> EnqueueItem;

        protected virtual void OnEnqueueItem(AlraLioQueueEventArgs<T> e)
        {
            EnqueueItem?.Invoke(this, e);
        }

        public event EventHandler<AlraLioQueueEventArgs<T>> DequeueItem;

        protected virtual void OnDequeueItem(AlraLioQueueEventArgs<T> e)
        {
            DequeueItem?.Invoke(this, e);
        }

        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            _last = item;
            OnEnqueueItem(new AlraLioQueueEventArgs<T>(item));
        }

        public new T Dequeue()
        {
            var item = base.Dequeue();
            OnDequeueItem(new AlraLioQueueEventArgs<T>(item));
            return item;
        }

        /// <summary>
        /// Returns the most recently enqueued item even after it has been dequeued; for reference
        /// types it throws while nothing has been enqueued or the last item was null.
        /// </summary>
        public T Last()
        {
            if (_last == null)
                throw new InvalidOperationException("Nenhum elemento na fila");
            return _last;
        }

        private T _last;
    }
}

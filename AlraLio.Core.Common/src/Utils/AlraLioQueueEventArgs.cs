/*
 * Event data for AlraLioQueue carrying the affected item; the parameterless constructor leaves
 * Item at default.
 */
using System;

namespace AlraLio.Core.Common.Utils
{
    [Serializable]
    public class AlraLioQueueEventArgs<T> : EventArgs
    {
        public AlraLioQueueEventArgs()
        {

        }

        public AlraLioQueueEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; set; }
    }
}

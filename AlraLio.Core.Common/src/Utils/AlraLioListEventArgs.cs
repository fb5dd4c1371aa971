using System;

namespace AlraLio.Core.Common.Utils
{
    /// <summary>
    /// Carries the item being added to or removed from a AlraLioList.
    /// </summary>
    public class AlraLioListEventArgs<T> : EventArgs
    {
        public T ObjectItem { get; set; }
    }
}

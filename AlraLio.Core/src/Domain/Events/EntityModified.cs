/*
 * Event type for a changed entity that pairs it with a collection of per-property changes, each
 * holding a property name plus its original and current values.
 */
using System.Collections.Generic;

namespace AlraLio.Core.Domain.Events
{
    public class EntityModified<T> : EntityEvent<T> where T : Entities.Entity
    {
        public ICollection<EntityModifiedPropertyChange> Changes { get; set; }
    }

    public class EntityModifiedPropertyChange
    {
        public string PropertyName { get; set; }
        public object OriginalValue { get; set; }
        public object CurrentValue { get; set; }
    }
}

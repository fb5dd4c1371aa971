/*
 * Abstract description of an activity kind. Derived types pass type, name and fixed flag through
 * the constructor and may override the other virtual members.
 */
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.ValueObjects
{
    public abstract class ActivityMeta
    {
        protected ActivityMeta(string type, string name, bool isFixedActivity)
        {
            Type = type;
            Name = name;
            IsFixedActivity = isFixedActivity;
        }

        public virtual string Name { get; }

        public virtual string Type { get; }

        public virtual bool IsFixedActivity { get; set; }

        /// <summary>
        /// This member and the three after it have no setter and are never assigned here, so they
        /// return null unless a derived type overrides them.
        /// </summary>
        public virtual IEnumerable<ActivityParameter> Parameters { get; }

        public virtual IEnumerable<ActivityResourceDependency> ResourceDependency { get; }

        public virtual IEnumerable<ActivityResourceProvider> ResourceProvider { get; }

        public virtual string Serial { get; }
    }
}

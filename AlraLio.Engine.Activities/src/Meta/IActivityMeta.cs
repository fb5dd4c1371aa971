using System;
using System.Collections.Generic;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;


namespace AlraLio.Engine.Activities.Meta
{
    /// <summary>
    /// Describes an activity type: its parameters and the resources it provides and depends on.
    /// </summary>
    public interface IActivityMeta
    {
        IEnumerable<IActivityParameter> Parameters { get; }
        IEnumerable<IActivityResourceProvider> ResourceProvider { get; }
        IEnumerable<IActivityResourceDependency> ResourceDependency { get; }

        string Type { get; }
        string Name { get; }
        /// <summary>
        /// Settable, unlike the other members.
        /// </summary>
        bool IsFixedActivity { get; set; }
    }


    public interface IActivityMetaResolver
    {
        /// <summary>
        /// Meta is resolved per activity type, not per instance.
        /// </summary>
        IActivityMeta GetMeta(Type activityType);
    }
}

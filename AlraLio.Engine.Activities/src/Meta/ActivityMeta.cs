/*
 * Data holder for the metadata ActivityMetaResolver builds for one activity type: its parameter,
 * resource provider and resource dependency attributes, type identifier, display name and
 * fixed-activity flag.
 */
using System.Collections.Generic;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Engine.Activities.Meta
{
    internal class ActivityMeta : IActivityMeta
    {
        public IEnumerable<IActivityParameter> Parameters { get; set; }
        public IEnumerable<IActivityResourceProvider> ResourceProvider { get; set; }
        public IEnumerable<IActivityResourceDependency> ResourceDependency { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public bool IsFixedActivity { get; set; }
    }
}

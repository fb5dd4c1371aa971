using System;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityResourceDependencyAttribute : Attribute, IActivityResourceDependency
    {
        public bool Required { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }

        /// <summary>
        /// Identifies the resource by the full type name. A null type throws
        /// NullReferenceException, not ArgumentNullException.
        /// </summary>
        public ActivityResourceDependencyAttribute(Type resourceType, string displayName, bool required)
        {
            Name = resourceType.FullName;
            DisplayName = displayName ?? throw new ArgumentNullException(nameof(displayName));
            Required = required;
        }        
    }
}

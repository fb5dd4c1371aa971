/*
 * Class-level attribute declaring a resource type an activity depends on. The dependency is
 * identified by the type's full name, with a required display text and a Required flag taken from
 * the necessary argument, false by default.
 */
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

        public ActivityResourceDependencyAttribute(Type resourceType, string description, bool necessary = false)
        {
            Name = resourceType.FullName;
            DisplayName = description ?? throw new ArgumentNullException(nameof(description));
            Required = necessary;
        }        
    }
}

/*
 * Class-level attribute declaring a resource an activity provides, identified by the resource
 * type's full name. The description and alias are mandatory; Name is fixed after construction
 * while DisplayName and Alias stay settable.
 */
using System;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityResourceProviderAttribute : Attribute, IActivityResourceProvider
    {
        public string Alias { get; set; }
        public string Name { get; private set; }
        public string DisplayName { get; set; }

        public ActivityResourceProviderAttribute(Type resourceType, string description, string alias)
        {
            Name = resourceType.FullName;
            DisplayName = description ?? throw new ArgumentNullException(nameof(description));
            Alias = alias ?? throw new ArgumentNullException(nameof(alias));
        }        
    }
}

/*
 * Single-use class attribute holding a fixed activity's display name, which must be non-null when
 * the attribute is constructed.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FixedActivityDisplayNameAttribute : Attribute
    {
        public FixedActivityDisplayNameAttribute(string displayName)
        {
            DisplayName = displayName ?? throw new ArgumentNullException(nameof(displayName));
        }
        public string DisplayName { get; set; }
    }
}

/*
 * Single-use class attribute holding a fixed activity's description text, which must be non-null
 * when the attribute is constructed.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FixedActivityDescriptionAttribute : Attribute
    {
        public FixedActivityDescriptionAttribute(string description)
        {
            Description = description ?? throw new ArgumentNullException(nameof(description));
        }
        public string Description { get; set; }
    }
}

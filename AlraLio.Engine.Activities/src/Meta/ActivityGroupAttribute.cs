/*
 * Single-use class attribute carrying a group name and label; both must be non-null at
 * construction, though the public setters accept any value afterwards.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ActivityGroupAttribute : Attribute
    {
        public ActivityGroupAttribute(string name, string label)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Label = label ?? throw new ArgumentNullException(nameof(label));
        }

        public string Name { get; set; }
        public string Label { get; set; }
    }
}

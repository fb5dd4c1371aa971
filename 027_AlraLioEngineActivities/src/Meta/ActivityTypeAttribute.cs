using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ActivityTypeAttribute : Attribute
    {
        /// <summary>
        /// Supplies ActivityMeta.Type from the name and ActivityMeta.Name from the label.
        /// </summary>
        public ActivityTypeAttribute(string name, string label)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Label = label ?? throw new ArgumentNullException(nameof(label));
        }

        public string Name { get; set; }
        public string Label { get; set; }
    }
}

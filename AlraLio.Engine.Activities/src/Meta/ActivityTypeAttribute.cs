/*
 * Single-use attribute giving an activity an identifier and display label; the id argument lands
 * in Name and the name argument in Label, which ActivityMetaResolver reads as the meta Type and
 * Name.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ActivityTypeAttribute : Attribute
    {
        public ActivityTypeAttribute(string id, string name)
        {
            Name = id ?? throw new ArgumentNullException(nameof(id));
            Label = name ?? throw new ArgumentNullException(nameof(name));
        }

        public string Name { get; set; }
        public string Label { get; set; }
    }
}

/*
 * Base attribute describing one named activity parameter with its label, default value, required
 * flag and type. The constructor rejects a null name or label. Every property is virtual, and the
 * typed subclasses hide DefaultValue with typed views over the stored object.
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityParameterAttribute : Attribute, IActivityParameter
    {
        public virtual bool Required { get; set; }
        public virtual string Name { get; set; }
        public virtual string Label { get; set; }
        public virtual ActivityParameterType Type { get; set; }
        public virtual object DefaultValue { get; set; }

        public ActivityParameterAttribute(string name, string label, object defaultValue, bool required, ActivityParameterType type)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Label = label ?? throw new ArgumentNullException(nameof(label));
            DefaultValue = defaultValue;
            Required = required;
            Type = type;
        }        
    }
}

/*
 * Class-level attribute declaring a string activity parameter. It forwards its values to the base
 * with type String, and its DefaultValue gives a string view of the stored default, null unless
 * supplied.
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityStringParameterAttribute : ActivityParameterAttribute, IActivityParameter
    {
        public new string DefaultValue
        {
            get => (string)base.DefaultValue;
            set => base.DefaultValue = value;
        }

        public ActivityStringParameterAttribute(string name, string label, string defaultValue = default, bool required = default) 
            : base(name, label, defaultValue, required, ActivityParameterType.String)
        {            
        }
    }
}

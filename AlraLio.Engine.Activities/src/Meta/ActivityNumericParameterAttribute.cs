/*
 * Class-level attribute declaring a numeric activity parameter stored as a long. The constructor
 * boxes a long default, zero unless given, and the DefaultValue property unboxes it back to long.
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityNumericParameterAttribute : ActivityParameterAttribute, IActivityParameter
    {
        public new long DefaultValue
        {
            get => (long)base.DefaultValue;
            set => base.DefaultValue = value;
        }

        public ActivityNumericParameterAttribute(string name, string label, long defaultValue = default, bool required = false) 
            : base(name, label, defaultValue, required, ActivityParameterType.Numeric)
        {            
        }
    }
}

using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityBooleanParameterAttribute : ActivityParameterAttribute
        , IActivityParameter
    {
        /// <summary>
        /// Hides the base property with a typed view. The getter's cast throws when the stored
        /// value is null or not a bool.
        /// </summary>
        public new bool DefaultValue
        {
            get => (bool)base.DefaultValue;
            set => base.DefaultValue = value;
        }

        public ActivityBooleanParameterAttribute(string name, string label, bool defaultValue = false, bool required = false) 
            : base(name, label, defaultValue, required, ActivityParameterType.Boolean)
        {            
        }
    }
}

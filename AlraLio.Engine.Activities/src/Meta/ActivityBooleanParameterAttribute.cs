/*
 * Class-level attribute declaring a boolean activity parameter, with a CanEdit flag that defaults
 * to true. It passes its values to the base with type Boolean.
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityBooleanParameterAttribute : ActivityParameterAttribute
        , IActivityParameter
    {
        /// <summary>
        /// Hides the base property with a bool view that unboxes the object the constructor stored
        /// as a bool.
        /// </summary>
        public new bool DefaultValue
        {
            get => (bool)base.DefaultValue;
            set => base.DefaultValue = value;
        }

        /// <summary>
        /// False marks a value users are not meant to change.
        /// </summary>
        public bool CanEdit { get; set; }

        public ActivityBooleanParameterAttribute(string name, string alias, bool defaultValue = false, bool required = false, bool canEdit = true) 
            : base(name, alias, defaultValue, required, ActivityParameterType.Boolean)
        {            
            CanEdit = canEdit;
        }
    }
}

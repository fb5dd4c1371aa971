/*
 * Class-level attribute declaring a dictionary-typed activity parameter whose default is passed in
 * as a string. Unlike the other typed variants, its DefaultValue re-exposes the base value as a
 * plain object without any cast.
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityDictionaryParameterAttribute : ActivityParameterAttribute, IActivityParameter
    {
        public new object DefaultValue
        {
            get => base.DefaultValue;
            set => base.DefaultValue = value;
        }

        public ActivityDictionaryParameterAttribute(string name, string label, 
            string defaultValue = default, bool required = default) 
            : base(name, label, defaultValue, required, ActivityParameterType.Dictionary)
        {            
        }
    }
}

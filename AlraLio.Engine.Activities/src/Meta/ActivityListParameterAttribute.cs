/*
 * Class-level attribute declaring a list-typed activity parameter. The constructor takes the
 * default as any object, but the DefaultValue getter casts it to List<object>, so reading it
 * requires that null or a List<object> was stored.
 */
using System;
using System.Collections.Generic;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ActivityListParameterAttribute : ActivityParameterAttribute, IActivityParameter
    {
        public new List<object> DefaultValue
        {
            get => (List<object>)base.DefaultValue;
            set => base.DefaultValue = value;
        }

        public ActivityListParameterAttribute(string name, string label, 
            object defaultValue = null, bool required = false) 
            : base(name, label, defaultValue, required, ActivityParameterType.List)
        {            
        }       
    }
}

/*
 * Marker attribute; ActivityMetaResolver sets IsFixedActivity when a type carries it.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FixedActivityAttribute : Attribute
    {
        public FixedActivityAttribute()
        {            
        }
    }
}

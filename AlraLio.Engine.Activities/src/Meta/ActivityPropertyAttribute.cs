/*
 * Attribute carrying a single Ignore flag, which is false unless set.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{        
    public class ActivityPropertyAttribute : Attribute
    {
        public bool Ignore { get; set; }
    }
}

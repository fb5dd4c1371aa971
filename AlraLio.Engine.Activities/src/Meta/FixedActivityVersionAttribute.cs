/*
 * Single-use class attribute holding a fixed activity's version text, which must be non-null at
 * construction.
 */
using System;

namespace AlraLio.Engine.Activities.Meta
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FixedActivityVersionAttribute : Attribute
    {
        public FixedActivityVersionAttribute(string version)
        {
            Version = version ?? throw new ArgumentNullException(nameof(version));
        }

        public string Version { get; set; }
    }
}

/*
 * Relationship subtype that links an activity to an ActivityResource with a Required flag. Code
 * outside the class can only create instances through the internal factories or Clone. The
 * NewVirtual overloads take their Id from VirtualIdentityGen.NextId(), and Clone copies the fields
 * under an Id supplied by the caller.
 */
using System;
using AlraLio.Core.Domain.Identity;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityResourceDependency : ActivityResourceRelationship
    {
        #region Props

        public bool Required { get; set; }

        #endregion

        #region Ctors

        /// <summary>
        /// Private, so outside code cannot call it; the factories below use the id constructor
        /// instead.
        /// </summary>
        ActivityResourceDependency()
        {
        }

        internal ActivityResourceDependency(long id) : base(id)
        {
        }

        #endregion

        #region New

        internal static ActivityResourceDependency NewVirtual(ActivityResource activityResource, bool required)
        {
            // A null resource throws ArgumentNullException. Otherwise both the navigation and its
            // Id are set, so the key matches the object.
            return activityResource == null
                ? throw new ArgumentNullException(nameof(activityResource))
                : new ActivityResourceDependency(VirtualIdentityGen.NextId())
                {
                    ActivityResource = activityResource,
                    ActivityResourceId = activityResource.Id,
                    Required = required
                };
        }

        /// <summary>
        /// Key-only overload: the ActivityResource navigation stays null. In both factories
        /// ActivityId stays at its default of 0 until a caller sets it.
        /// </summary>
        internal static ActivityResourceDependency NewVirtual(long ActivityResourceId, bool required)
        {
            return new ActivityResourceDependency(VirtualIdentityGen.NextId())
            {
                ActivityResourceId = ActivityResourceId,
                Required = required
            };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shallow copy: the Activity and ActivityResource references are shared with the source.
        /// Meta is not carried over.
        /// </summary>
        public override ActivityResourceRelationship Clone(long id)
            => new ActivityResourceDependency(id)
            {
                Activity = this.Activity,
                ActivityId = ActivityId,
                ActivityResource = this.ActivityResource,
                ActivityResourceId = ActivityResourceId,
                Required = Required
            };

        #endregion
    }
}

/*
 * Abstract base for the links between an Activity and an ActivityResource. It holds both foreign
 * keys and navigations plus a string Meta dictionary. IsVirtual reports whether the Id is zero or
 * negative. Each subclass implements Clone to rebuild itself under a new Id.
 */
using System.Collections.Generic;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Identity;
using AlraLio.Domain.Activities.Contracts;

namespace AlraLio.Domain.Activities.Entities
{
    public abstract class ActivityResourceRelationship : Entity,
        IActivityResourceRelated,
        IActivityRelated,
        IActivityRelated<Activity>
    {
        #region Props

        /// <summary>
        /// Free-form string pairs. Nothing here initialises the dictionary, so it may be null.
        /// </summary>
        public IDictionary<string, string> Meta { get; set; }

        #endregion

        #region IActivityResourceRelated

        public long ActivityResourceId { get; set; }
        public virtual ActivityResource ActivityResource { get; set; }

        #endregion

        #region IActivityRelated<Activity> (soft)

        /// <summary>
        /// Non-nullable, so a relationship with no activity set carries ActivityId 0.
        /// </summary>
        public long ActivityId { get; set; }

        public Activity Activity { get; set; }

        #endregion

        #region Ctors

        protected ActivityResourceRelationship()
        {
        }

        protected ActivityResourceRelationship(long id)
        {
            Id = id;
        }

        #endregion

        #region Methods

        public bool IsVirtual()
        {
            // Example: an Id of -3 or 0 returns true, and an Id of 7 returns false.
            return base.Id <= 0;
        }

        /// <summary>
        /// Subclasses return a new instance of their own type carrying the given id.
        /// </summary>
        public abstract ActivityResourceRelationship Clone(long id);
        
        #endregion
    }
}

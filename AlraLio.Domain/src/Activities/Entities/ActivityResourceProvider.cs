/*
 * Relationship subtype that links an activity to an ActivityResource under an optional Alias of at
 * most ALIAS_MAX_LENGTH (64) characters. It mirrors ActivityResourceDependency: the internal
 * NewVirtual factories draw an Id from VirtualIdentityGen.NextId(), and Clone rebuilds the object
 * under an Id supplied by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Identity;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityResourceProvider : ActivityResourceRelationship
    {
        #region Consts

        public const int ALIAS_MAX_LENGTH = 64;

        #endregion

        #region Props

        /// <summary>
        /// No Required attribute, so null passes validation; only the length is checked.
        /// </summary>
        [MaxLength(ALIAS_MAX_LENGTH)]
        public string Alias { get; set; }

        #endregion

        #region Ctors

        /// <summary>
        /// Private parameterless constructor; code outside the class uses the factories below.
        /// </summary>
        ActivityResourceProvider()
        {

        }

        internal ActivityResourceProvider(long id) : base(id)
        {
        }

        #endregion

        #region New

        /// <summary>
        /// Throws ArgumentNullException for a null resource. Otherwise it copies both the resource
        /// reference and its Id, so the foreign key and navigation agree.
        /// </summary>
        internal static ActivityResourceProvider NewVirtual(ActivityResource activityResource, string alias)
        {
            return activityResource == null
                ? throw new ArgumentNullException(nameof(activityResource))
                : new ActivityResourceProvider(VirtualIdentityGen.NextId())
                {
                    ActivityResource = activityResource,
                    ActivityResourceId = activityResource.Id,
                    Alias = alias
                };
        }

        /// <summary>
        /// Sets only the key, leaving the ActivityResource navigation null. The alias is passed
        /// through unchecked, even when it is null or longer than the limit.
        /// </summary>
        internal static ActivityResourceProvider NewVirtual(long activityResourceId, string alias)
        {
            return new ActivityResourceProvider(VirtualIdentityGen.NextId())
            {
                ActivityResourceId = activityResourceId,
                Alias = alias
            };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies keys, navigations and Alias onto the new Id. The references are shared with the
        /// source, and Meta is left unset.
        /// </summary>
        public override ActivityResourceRelationship Clone(long id)
            => new ActivityResourceProvider(id)
            {
                Activity = this.Activity,
                ActivityId = ActivityId,
                ActivityResource = this.ActivityResource,
                ActivityResourceId = ActivityResourceId,
                Alias = Alias
            };

        #endregion
    }
}

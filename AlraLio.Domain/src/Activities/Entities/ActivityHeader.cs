/*
 * Groups the versions of one activity under a shared display name. It also holds the user-group
 * permissions, tags, ratings, resources and TestCase navigation that belong to the header rather
 * than to any single version. DeletedAt provides soft-delete state alongside Entity.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityHeader : Entity, 
        IHasUserGroupPermissions<ActivityUserGroupPermissions>,
        IEntity,
        ISoftDelete
    {

        #region Consts

        public const int DISPLAYNAME_MAX_LENGHT = 512;

        #endregion

        #region Props

        [Required]
        public string DisplayName { get; set; }

        /// <summary>
        /// These are the per user-group rights on this header. The event handlers in this namespace
        /// copy each created or modified entry onto the TestCase linked to the same header.
        /// </summary>
        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityUserGroupPermissions> UserGroupPermissions { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityTag> Tags { get; set; }

        /// <summary>
        /// Each Activity here points back to this header through its ActivityHeaderId.
        /// </summary>
        [ActivityProperty(Ignore = true)]
        public virtual ICollection<Activity> Versions { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityRating> Ratings { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityResource> Resources { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual TestCase TestCase { get; set; }

        #endregion

        #region ISoftDeleted

        public System.DateTime? DeletedAt { get; set; }

        #endregion

    }
}

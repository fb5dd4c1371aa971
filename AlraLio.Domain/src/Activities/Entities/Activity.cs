/*
 * Abstract base for one version of an activity. It links to its owning ActivityHeader through
 * ActivityHeaderId and carries a description, a version string, custom parameters and resource
 * relationships. The nullable DeletedAt holds its soft-delete state. The class-level attribute
 * names DefaultActivitySerializationLoader as the serialization loader.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Entities
{
    [ActivitySerializationLoader(typeof(DefaultActivitySerializationLoader))]
    public abstract class Activity : Entity,
        IActivity,
        ISoftDelete,
        IActivityHeaderRelated
    {

        #region Consts

        public const int DESCRIPTION_MAX_LENGHT = 4096;
        public const int VERSION_MAX_LENGHT = 16;

        #endregion

        #region Props

        /// <summary>
        /// Nullable timestamp used for ISoftDelete; null means not deleted.
        /// </summary>
        [ActivityProperty(Ignore = true)]
        public System.DateTime? DeletedAt { get; set; }

        /// <summary>
        /// ActivityHeader.Versions is the collection of Activity on the other side of this link.
        /// </summary>
        public long ActivityHeaderId { get; set; }
        public virtual ActivityHeader ActivityHeader { get; set; }

        [ActivityProperty(Ignore = true)]
        public string Discriminator { get; set; }

        /// <summary>
        /// Validation requires a value of at most DESCRIPTION_MAX_LENGHT (4096) characters.
        /// </summary>
        [Required, MaxLength(DESCRIPTION_MAX_LENGHT), ActivityProperty(Ignore = true)]
        public string Description { get; set; }

        /// <summary>
        /// Required. Like the header link, it is not flagged Ignore for ActivityProperty.
        /// </summary>
        [Required]
        public string Version { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityParameter> CustomParameters { get; set; }

        [ActivityProperty(Ignore = true)]
        public virtual ICollection<ActivityResourceRelationship> CustomResources { get; set; }

        #endregion

        #region Ctors

        /// <summary>
        /// Protected, so instances only come from derived types.
        /// </summary>
        protected Activity()
        {
        }

        #endregion

    }
}

/*
 * Named resource whose Members pair a signature with a description. It can be attached to one
 * ActivityHeader through the nullable ActivityHeaderId, and null leaves it unattached. Name,
 * DisplayName and Description are length-limited by the constants declared above them. AddMember
 * creates the member list on first use, so callers do not need to initialise Members.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityResource : Entity, 
        IActivityResource,
        IMayHaveActivityHeaderRelated
    {

        #region Consts

        public const int NAME_MAX_LENGTH = 128;
        public const int DISPLAYNAME_MAX_LENGTH = 128;
        public const int DESCRIPTION_MAX_LENGTH = 2048;

        #endregion

        #region Props

        [Required, MaxLength(NAME_MAX_LENGTH)]
        public string Name { get; set; }

        [Required, MaxLength(DISPLAYNAME_MAX_LENGTH)]
        public string DisplayName { get; set; }

        [MaxLength(DESCRIPTION_MAX_LENGTH)]
        public string Description { get; set; }

        public ICollection<ActivityResourceMember> Members { get; set; }

        public long? ActivityHeaderId { get; set; }
        public virtual ActivityHeader ActivityHeader { get; set; }

        #endregion

        #region Ctors

        public ActivityResource()
        {
        }

        /// <summary>
        /// Builds an instance that carries only a known Id; every other property stays unset.
        /// </summary>
        public ActivityResource(long id) : this()
        {
             Id = id;
        }

        #endregion

        #region Methods     

        public void AddMember(string signature, string description)
        {
            // Members can be null on a fresh instance, and without this step the first Add would
            // throw.
            if (Members == null)
                Members = new List<ActivityResourceMember>();

            var m = new ActivityResourceMember
            {
                Signature = signature,
                Description = description
            };

            // No duplicate check: two calls with the same signature add two members.
            Members.Add(m);
        }

        #endregion
    }
}

/*
 * One numeric rating given to an activity header.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityRating : Entity,
        IActivityHeaderRelated
    {
        #region Props

        /// <summary>
        /// Range(1,5) validation limits the score to 1 through 5 inclusive; the short type alone
        /// does not bound it.
        /// </summary>
        [Range(1,5)]
        public short RatingValue { get; set; }

        #endregion

        #region IActivityHeaderRelated

        public ActivityHeader ActivityHeader { get; set; }
        public long ActivityHeaderId { get; set; }

        #endregion

    }
}

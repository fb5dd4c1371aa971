/*
 * Entity linking an activity created during import to the id of its external source activity.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Import.Entities
{
    public class ImportHistory : Entity
    {
        [Required]
        public long GeneratedActivityId { get; set; }
        /// <summary>
        /// Navigation to the generated activity that GeneratedActivityId points to.
        /// </summary>
        public Activity GeneratedActivity { get; set; }
        [Required]
        public long ExternalActivityId { get; set; }
    }
}

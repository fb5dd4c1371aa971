using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Grants one account a permission level on an activity.
    /// </summary>
    public class SharedActivities
    {
        public int Id { get; set; }

        /// <summary>
        /// Targe account Id 
        /// </summary>
        public int AccountId { get; set; }
        /// <summary>
        /// Account receiving the shared access.
        /// </summary>
        public virtual Account Account { get; set; }

        /// <summary>
        /// Activity id to be shared
        /// </summary>
        public int ActivityEntityBaseId { get; set; }
        /// <summary>
        /// Activity being shared.
        /// </summary>
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }

        /// <summary>
        /// Enum used to identify the kind of permission the user have over this activity
        /// </summary>
        public PermissionSharedActivityEnum Permission { get; set; }
    }
}

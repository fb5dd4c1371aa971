/*
 * Account record that owns itself: its OwnerAccountId is its own AccountId, so it fits the
 * IAccountOwnedEntity contract. Picture is left out when Newtonsoft.Json serializes the object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Entities
{
    public class Account : IAccountOwnedEntity
    {
        public int AccountId { get; set; }
        public string LoginEmail { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        [JsonIgnore]
        public byte[] Picture { get; set; }
        public AccountStatusEnum Status { get; set; }
        public string Token { get; set; }
        public virtual ICollection<SharedActivities> SharedActivities { get; set; }

        public int OwnerAccountId
        {
            get { return AccountId; }
        }

        /// <summary>
        /// Returns "First Last" joined by one space. A null name becomes an empty part.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", FirstName, LastName);
        }
    }
}

/*
 * Activity settings that name a repository by relative path and origin name, plus key/value
 * options that each refer back through WebAutomationCypressId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos.WebAutomation
{
    [DataContract]
    public class WebAutomationCypressDto : ActivityEntityBaseDto
    {
        public WebAutomationCypressDto()
        {
        }

        [DataMember(Order = 3)]
        public string RepositoryRelativePath { get; set; }

        [DataMember(Order = 3)]
        public string RepositoryOriginName { get; set; }

        /// <summary>
        /// The constructor does not create this collection, so it stays null until it is assigned.
        /// </summary>
        [DataMember(Order = 3)]
        public ICollection<WebAutomationCypressOptionDto> Options { get; set; }
    }
}

/*
 * Entity types for a Cypress web automation, which holds a repository path, an origin name and a
 * collection of key/value options.
 */
using System.Collections.Generic;

namespace AlraLio.Business.Entities.WebAutomation.Cypress
{
    public class WebAutomationCypressOption
    {
        public int Id { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Foreign key that, with the WebAutomationCypress navigation property, ties each option to
        /// its owner.
        /// </summary>
        public int WebAutomationCypressId { get; set; }

        public WebAutomationCypress WebAutomationCypress { get; set; }
    }


    public class WebAutomationCypress
        : WebAutomation
    {
        public string RepositoryRelativePath { get; set; }

        public string RepositoryOriginName { get; set; }


        public ICollection<WebAutomationCypressOption> Options { get; set; }
    }
}

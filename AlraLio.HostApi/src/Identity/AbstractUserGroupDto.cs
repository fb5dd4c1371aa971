/*
 * Shared fields for the user group create and update inputs. MailAddresses starts as an empty list
 * rather than null.
 */
using System.Collections.Generic;
using System.Net.Mail;
using AlraLio.Dtos.Identity;


namespace AlraLio.HostApi.Identity
{
    public abstract class AbstractUserGroupDto
    {
        public string DisplayName { get; set; }


        public string Description { get; set; }


        public ICollection<string> MailAddresses { get; set; } = new List<string>();
    }
}

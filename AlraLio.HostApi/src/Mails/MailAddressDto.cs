/*
 * Mail address with an empty constructor and a validating one. The collection Add extension goes
 * through the validating constructor, so it throws on a null address.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace AlraLio.HostApi.Mails
{
    public class MailAddressDto
    {
        public string Address { get; set; }        
        

        public string DisplayName { get; set; }


        public MailAddressDto()
        {
        }


        public MailAddressDto(string address, string displayName)
        {
            Address = address ?? throw new ArgumentNullException(nameof(address));
            // A null display name falls back to the address, so DisplayName then equals Address.
            DisplayName = displayName ?? address;
        }        
    }    

    public static class MailAddressDtoCollectionExtensions
    {
        public static void Add(this ICollection<MailAddressDto> collection, string address, string displayName)
            => collection.Add(new MailAddressDto(address, displayName));
    }
}

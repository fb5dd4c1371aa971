/*
 * Holds an email address and display name, plus a shortcut for adding one to a collection. The
 * constructors that take arguments reject a null address, and the one-argument form copies the
 * address into DisplayName.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Mails.ValueObjects
{
    public class MailAddress
    {
        public String Address { get; set; }

        public String DisplayName { get; set; }

        public MailAddress() { }

        public MailAddress(String address)
        {
            Address = address ?? throw new ArgumentNullException(nameof(address));
            DisplayName = address;
        }

        public MailAddress(String address, String displayName)
        {
            Address = address ?? throw new ArgumentNullException(nameof(address));
            DisplayName = displayName ?? throw new ArgumentNullException(nameof(displayName));
        }
    }

    public static class MailAddressCollectionExtensions
    {
        /// <summary>
        /// Uses the two-argument constructor, so a null address or display name throws before the
        /// collection changes.
        /// </summary>
        public static void Add(this ICollection<MailAddress> collection, String address, String displayName)
        {
            collection.Add(new MailAddress(address, displayName));
        }
    }
}

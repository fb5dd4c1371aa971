/*
 * Declares the mail module's permission names; ALL builds a new de-duplicated list from SEND_MAILS
 * each time it is read.
 */
using AlraLio.Domain.Auth.Entities;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Host.Services.Mails
{
    public static class Permissions
    {
        public static ICollection<string> ALL => new List<string>()
            .Union(SEND_MAILS)
            .ToList();

        public static string[] SEND_MAILS = new[] {
            Permission.GetName("mails", "send_mails")
        };
    }
}

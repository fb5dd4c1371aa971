/*
 * Holds the identity module's permission names; ALL builds a new list on each access, and Union
 * drops any duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Auth.Entities;

namespace AlraLio.Host.Services.Identity
{
    public static class Permissions
    {
        public static string[] VIEW_ALL_USERS = new[]
       {
            Permission.GetName("Identity","view_all_users")
        };

        public static ICollection<string> ALL => new List<string>()
        .Union(VIEW_ALL_USERS)
        .ToList();
    }
}

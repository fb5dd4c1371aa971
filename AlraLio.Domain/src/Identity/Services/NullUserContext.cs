/*
 * An IUserContext derived from Singleton<NullUserContext> whose CurrentUser is a plain settable
 * property, null until assigned.
 */
using System.Diagnostics.CodeAnalysis;
using AlraLio.Domain.Identity.Entities;

using AlraLio.Abstractions.Patterns;

namespace AlraLio.Domain.Identity.Services {
    [ExcludeFromCodeCoverage]
    public class NullUserContext : Singleton<NullUserContext>, IUserContext {
        public User CurrentUser { get; set; }
    }
}

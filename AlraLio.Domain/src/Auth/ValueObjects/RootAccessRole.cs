/*
 * Holds the fixed identifier of the root access role. UntrackedValue builds a new Role on every
 * read, with that id and an empty permission list.
 */
namespace AlraLio.Domain.Auth.ValueObjects
{
    using Abstractions.Patterns;
    using Entities;

    public static class RootAccessRole
    {
        public const long Id = 1;

        public static Role UntrackedValue
        {
            get
            {
                // A new instance is created per call, so changes to one returned Role never show
                // up in the next.
                return new Role {
                    Id = Id,
                    DisplayName = "Acesso Root",
                    Permissions = new System.Collections.Generic.List<string>()
                };
            }
        }
    }
}

/*
 * How a user reaches a group: Branch, Explicity or Implicity access.
 */
namespace AlraLio.Domain.Identity.ValueObjects
{
    public enum UserGroupAccessType
    {
        Branch,
        Explicity,
        Implicity
    }
}

/*
 * Gives access to the current auth context.
 */
namespace AlraLio.Domain.Auth.Services
{
    public interface IAuthContextAccessor
    {
        IAuthContext Context { get; }
    }
}

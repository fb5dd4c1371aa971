/*
 * Entities exposing the id of the account that owns them.
 */
namespace AlraLio.Core.Contracts
{
    public interface IAccountOwnedEntity
    {
        int OwnerAccountId { get; }
    }
}

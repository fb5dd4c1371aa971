/*
 * Minimal entity contract: a settable long identifier.
 */
namespace AlraLio.Core.Domain.Entities
{
    public interface IEntity
    {
        long Id { get; set; }
    }
}

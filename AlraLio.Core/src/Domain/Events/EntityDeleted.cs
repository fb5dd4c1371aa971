/*
 * Event type marking an entity as deleted; it adds nothing to the inherited Entity.
 */
namespace AlraLio.Core.Domain.Events
{
    public class EntityDeleted<T> : EntityEvent<T> where T : Entities.Entity
    {
    }
}

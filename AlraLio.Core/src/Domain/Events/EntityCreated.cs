/*
 * Event type marking an entity as created; it adds nothing to the inherited Entity.
 */
namespace AlraLio.Core.Domain.Events
{
    public class EntityCreated<T> : EntityEvent<T> where T : Entities.Entity
    {
    }
}

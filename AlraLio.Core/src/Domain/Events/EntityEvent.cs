/*
 * Abstract base for the entity events, holding the affected entity in a settable property.
 */
namespace AlraLio.Core.Domain.Events
{
    public abstract class EntityEvent<T> where T : Entities.Entity
    {
        public T Entity { get; set; }
    }
}

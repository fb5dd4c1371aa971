/*
 * Abstract root for DTOs that carry a numeric Id; the property is virtual, so subclasses may
 * override it.
 */
namespace AlraLio.Dtos.Generics
{
    public abstract class EntityDto
    {
        public virtual long Id { get; set; }
    }
}

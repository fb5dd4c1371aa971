/*
 * Event payload carrying only the built object, with no builder attached.
 */
namespace AlraLio.Core.Domain.Events
{
    public class ObjectBuilt<T> where T : new()
    {
        public T Object { get; set; }
    }
}

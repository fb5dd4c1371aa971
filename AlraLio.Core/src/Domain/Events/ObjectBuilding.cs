/*
 * Event payload that pairs an object with the Builder<T> working on it.
 */
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Events
{
    public class ObjectBuilding<T> where T : new()
    {
        public T Object { get; set; }

        public Builder<T> Builder { get; set; }
    }
}

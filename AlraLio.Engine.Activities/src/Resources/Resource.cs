/*
 * Typed resource holding a value produced in an activity context, tagged with a fresh Guid and an
 * optional alias.
 */
using System;

namespace AlraLio.Engine.Activities.Resources
{
    public class Resource<T> : IResource<T>
        where T : class
    {
        public Guid Id { get; private set; }

        public IActivityContext Context { get; private set; }

        public T Value { get; private set; }

        public string Alias { get; private set; }

        public object ValueObject => Value;

        public Resource(IActivityContext context, T value)
        {
            Id = Guid.NewGuid();
            Context = context ?? throw new ArgumentNullException(nameof(context));
            Value = value;
        }

        public Resource(IActivityContext context, T value, string alias) : this(context, value)
        {
            Alias = alias;
        }

        /// <summary>
        /// Wraps an untyped resource under the same Id and context. Alias is not carried over, and
        /// a value that is not a T becomes null.
        /// </summary>
        internal Resource(IResource resource)
        {
            Id = resource.Id;
            Context = resource.Context;
            Value = resource.ValueObject as T;
        }
    }
}

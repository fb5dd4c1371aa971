/*
 * Tracks the resources of one activity context. Avaliable is the set handed in at construction,
 * and Providing is what this context added plus what each child context's collection reports as
 * providing. All is the union of the two. Add wraps a non-null value in a Resource tied to this
 * context. Both views are recomputed on every read, so enumeration reflects resources and children
 * added later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Engine.Activities.Resources
{
    public class ResourceCollection : IResourceCollection
    {
        private readonly IList<IResource> _providing = new List<IResource>();

        public IActivityContext Context { get; private set; }

        /// <summary>
        /// ToList snapshots the union at the moment of reading, and each enumeration rebuilds it.
        /// </summary>
        public IEnumerable<IResource> All => Avaliable.Union(Providing).ToList();

        public IEnumerable<IResource> Avaliable { get; private set; }

        public IEnumerable<IResource> Providing => _providing.Union(Context.Children.SelectMany(x => x.Resources.Providing)).ToList();

        public ResourceCollection(IActivityContext context, IEnumerable<IResource> avaliable)
        {
            Context = context ?? throw new ArgumentNullException(nameof(context));
            Avaliable = avaliable ?? throw new ArgumentNullException(nameof(avaliable));
        }

        public ResourceCollection(IActivityContext context) : this(context, new List<IResource>())
        {
        }

        public IResource<T> Add<T>(T value) where T : class
        {
            // A resource added without an alias stores an empty string, not null.
            return Add(value, string.Empty);
        }

        public IResource<T> Add<T>(T value, string alias) where T : class
        {
            if (value == null)
            {
                throw new InvalidOperationException("Recurso adicionado não pode ser nulo");
            }

            var resource = new Resource<T>(Context, value, alias);
            _providing.Add(resource);
            return resource;
        }

        public IEnumerator<IResource> GetEnumerator()
        {
            return All.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return All.GetEnumerator();
        }
    }
}

using System.Collections;
using System.Collections.Generic;

namespace AlraLio.Abstractions.Patterns
{
    /// <summary>
    /// Enumerator over the collection a derived class returns from <see cref="GetCollection"/>.
    /// The collection is read on the first MoveNext (and again after Reset), so a derived class may
    /// set it up after construction (e.g. in a Prepare method).
    /// </summary>
    public abstract class Iterator<T> : IEnumerator<T>
    {
        private IEnumerator<T> _enumerator;

        public abstract IEnumerable<T> GetCollection();

        public T Current => _enumerator == null ? default : _enumerator.Current;

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            _enumerator ??= GetCollection().GetEnumerator();
            return _enumerator.MoveNext();
        }

        public void Reset()
        {
            _enumerator?.Dispose();
            _enumerator = null;
        }

        public void Dispose() => Reset();
    }
}

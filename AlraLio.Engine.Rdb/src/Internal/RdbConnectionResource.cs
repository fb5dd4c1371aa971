/*
 * Owns a database connection and releases it through the standard dispose pattern, only once.
 */
using System;
using System.Data;

namespace AlraLio.Engine.Rdb.Internal
{
    /// <inheritdoc />
    public class RdbConnectionResource : IRdbConnectionResource
    {
        private bool _isDisposed;

        /// <inheritdoc />
        public virtual RdbProvider Provider { get; set; }

        /// <inheritdoc />
        public virtual IDbConnection Connection { get; internal set; }

        /// <inheritdoc />
        public virtual string ConnectionString { get; set; }

        /// <summary>
        /// Explicit disposal closes and disposes the connection, while the finalizer path only
        /// drops the reference, since other managed objects may already be finalized. Later calls
        /// return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            if (disposing)
            {
                Connection?.EnsureIsClosed();
                Connection?.Dispose();
            }

            Connection = null;
            _isDisposed = true;
        }

        ~RdbConnectionResource()
            => Dispose(false);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

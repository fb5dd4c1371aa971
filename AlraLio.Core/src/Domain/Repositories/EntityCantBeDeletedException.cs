/*
 * Exception that carries a collection of detail strings alongside its message. The constructors
 * without a message argument use a fixed Portuguese default message.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Core.Domain.Repositories
{
    public class EntityCantBeDeletedException : Exception
    {
        public IEnumerable<string> Details { get; }

        public EntityCantBeDeletedException(IEnumerable<string> details)
            : this("Registro não pode ser apagado", details)
        {
        }

        /// <summary>
        /// The details are stored as passed, with no null check.
        /// </summary>
        public EntityCantBeDeletedException(IEnumerable<string> details, Exception innerException) : base("Registro não pode ser apagado", innerException)
        {
            Details = details;
        }

        public EntityCantBeDeletedException(string message, IEnumerable<string> details)
            : base(message)
        {
            Details = details;
        }
    }
}

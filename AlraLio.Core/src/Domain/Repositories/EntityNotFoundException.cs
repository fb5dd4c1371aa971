/*
 * Exception for a missing record that defaults to a fixed Portuguese message. The inner-exception
 * and serialization constructors are protected, so only subclasses can call them.
 */
using System;
using System.Runtime.Serialization;

namespace AlraLio.Core.Domain.Repositories
{
    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException()
            : this("Registro não encontrado")
        {
        }

        public EntityNotFoundException(string message) : base(message)
        {
        }

        protected EntityNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected EntityNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

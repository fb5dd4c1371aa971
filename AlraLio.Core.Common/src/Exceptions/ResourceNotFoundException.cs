/*
 * ApplicationException subtype that callers can catch separately, built from a message and an
 * optional inner exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class ResourceNotFoundException : ApplicationException
    {
        public ResourceNotFoundException(string message) : base(message)
        {
        }

        public ResourceNotFoundException(string message, Exception exception) : base (message, exception)
        {
        }
    }
}

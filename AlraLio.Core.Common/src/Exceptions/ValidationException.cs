/*
 * ApplicationException subtype catchable on its own, taking a message and optionally an inner
 * exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class ValidationException : ApplicationException
    {
        public ValidationException(string message) : base(message)
        {
        }

        public ValidationException(string message, Exception exception) : base (message, exception)
        {
        }
    }
}

/*
 * ApplicationException subtype catchable on its own, taking a message and optionally an inner
 * exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class NoActivityException : ApplicationException
    {

        public NoActivityException(string message) : base(message)
        {
        }

        public NoActivityException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}

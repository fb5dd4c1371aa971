/*
 * ApplicationException subtype that callers can catch separately, taking a message and optionally
 * an inner exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class RelatedVersionNotFoundException : ApplicationException
    {
        public RelatedVersionNotFoundException(string message) : base(message)
        {
        }

        public RelatedVersionNotFoundException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}

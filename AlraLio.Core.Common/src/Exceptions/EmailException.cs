/*
 * ApplicationException subtype for email errors, built from a message and optionally an inner
 * exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class EmailException : ApplicationException
    {
        public EmailException(string message) : base(message)
        {

        }

        public EmailException(string message, Exception exception) : base(message, exception)
        {

        }
    }
}

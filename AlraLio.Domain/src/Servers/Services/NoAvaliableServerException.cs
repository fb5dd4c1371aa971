/*
 * A plain Exception subtype whose three constructors pass an optional message and inner exception
 * straight to the base class.
 */
using System;

namespace AlraLio.Domain.Servers.Services
{
    public class NoAvaliableServerException : Exception
    {
        public NoAvaliableServerException()
        {

        }

        public NoAvaliableServerException(string message)
            : base(message)
        { }

        public NoAvaliableServerException(string message, Exception innerException)
            : base(message, innerException) { }
    }
}

/*
 * Plain Exception subclass exposing the three standard constructors, with no data or behavior of
 * its own.
 */
using System;

namespace AlraLio.Core.Domain.Services
{
    public class UserFriendlyException : Exception
    {
        public UserFriendlyException()
        {
        }

        public UserFriendlyException(string message)
            : base(message)
        {
        }

        public UserFriendlyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

/*
 * Exception that the access-check helpers throw when a user lacks access or a required permission.
 */
using System;

namespace AlraLio.Domain.Identity.Services
{
    public class NotAllowedException : Exception
    {
        public NotAllowedException() 
        { }

        public NotAllowedException(string message) : base (message) 
        { }

        public NotAllowedException(string message, Exception innerException) : base (message, innerException) 
        { }
    }
}

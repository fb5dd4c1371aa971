/*
 * Derives from NotFoundException, so handlers catching NotFoundException also catch it; takes a
 * message and optional inner exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class ServerNotFoundException : NotFoundException
    {
        public ServerNotFoundException(string message) : base(message)
        {
        }

        public ServerNotFoundException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}

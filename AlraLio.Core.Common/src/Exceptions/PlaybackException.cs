/*
 * ApplicationException subtype catchable on its own, taking a message and optionally an inner
 * exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class PlaybackException : ApplicationException
    {
        public PlaybackException(string message) : base(message)
        {
        }

        public PlaybackException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}

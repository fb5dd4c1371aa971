/*
 * Signals a failed access check. It carries no message or extra data.
 */
#region

using System;

#endregion

namespace AlraLio.Domain.Auth.Services
{
    public class NotAllowedException : Exception
    {
        public NotAllowedException()
        {
        }
    }
}

/*
 * ApplicationException subtype catchable on its own, built from a message and optionally an inner
 * exception.
 */
using System;

namespace AlraLio.Core.Common.Exceptions
{
    public class MachineInUseException : ApplicationException
    {
        public MachineInUseException(string message) : base(message)
        {
        }

        public MachineInUseException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}

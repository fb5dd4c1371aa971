/*
 * Exception type carrying only a message, thrown here when the broker returns a non-success
 * status.
 */
using System;

namespace AlraLio.Engine.Rm.Exceptions
{
    public class InvalidRMOperationXmlException : Exception
    {
        public InvalidRMOperationXmlException(string message) : base(message)
        {
        }
    }
}

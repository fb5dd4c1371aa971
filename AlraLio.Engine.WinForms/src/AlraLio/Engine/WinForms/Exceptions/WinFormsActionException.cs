/*
 * Declares an exception type that adds nothing to Exception: each constructor hands its message,
 * inner exception or serialization data straight to the matching base constructor.
 */
using System;

namespace AlraLio.Engine.WinForms.Exceptions
{
    public class WinFormsActionException : Exception
    {
        public WinFormsActionException() { }

        public WinFormsActionException(string message) : base(message) { }

        public WinFormsActionException(string message, Exception innerException) : base(message, innerException) { }

        protected WinFormsActionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}

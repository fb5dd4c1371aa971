/*
 * Exception carrying only a message, with no inner exception.
 */
using System;

namespace AlraLio.Core.Exceptions
{
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message) {
        }
    }
}

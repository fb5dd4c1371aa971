/*
 * Message-only base exception for lookups that find nothing, such as a missing alias section.
 */
using System;

namespace AlraLio.Engine.Rm.Exceptions
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }
}

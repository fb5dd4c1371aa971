/*
 * Exception carrying only a message, raised when an import does not match the expected schema.
 */
using System;

namespace AlraLio.Host.Services.Rest.Import.Exceptions
{
    public class InvalidImportSchemaException : Exception
    {
        public InvalidImportSchemaException(string message) : base(message)
        {
        }
    }
}

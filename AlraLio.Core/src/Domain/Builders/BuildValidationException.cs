/*
 * Thrown when a builder's validations fail. It carries the combined ValidationResult so callers
 * can inspect each error, not only the message.
 */
using System;
using System.Runtime.Serialization;
using AlraLio.Core.Domain.Validation;

namespace AlraLio.Core.Domain.Builders
{
    public class BuildValidationException : Exception
    {
        public ValidationResult ValidationResult { get; internal set; }

        public BuildValidationException(ValidationResult validationResult)
        {
            // The three constructors that take a ValidationResult reject null, so a result
            // supplied this way is always present.
            this.ValidationResult = validationResult ?? throw new ArgumentNullException(nameof(validationResult));
        }

        public BuildValidationException(ValidationResult validationResult, string message) : base(message)
        {
            this.ValidationResult = validationResult ?? throw new ArgumentNullException(nameof(validationResult));
        }

        public BuildValidationException(ValidationResult validationResult, string message, Exception innerException) : base(message, innerException)
        {
            this.ValidationResult = validationResult ?? throw new ArgumentNullException(nameof(validationResult));
        }

        /// <summary>
        /// Constructors without a ValidationResult leave the property null, so handlers must check
        /// it before reading.
        /// </summary>
        public BuildValidationException()
        {
        }

        /// <summary>
        /// Deserialization restores only the base exception data; ValidationResult stays null.
        /// </summary>
        protected BuildValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public BuildValidationException(string message) : base(message)
        {
        }

        public BuildValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

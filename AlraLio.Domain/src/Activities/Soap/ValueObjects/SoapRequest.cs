/*
 * Holds one SOAP call: WSDL, endpoint, message, optional response validation, timeout,
 * credentials, description and an optional expected HTTP status code. It implements
 * ISoapRequestInput, so the engine's handler reads it directly, with Message exposed as
 * ISoapRequestInputMessage through an explicit interface member.
 */
using System.ComponentModel.DataAnnotations;

using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Soap;

namespace AlraLio.Domain.Activities.Soap.ValueObjects
{
    public class SoapRequest : ISoapRequestInput, ICloneable<SoapRequest>
    {
        public const int TIMEOUT_MAXVALUE = 3600;

        public const int TIMEOUT_MINVALUE = 1;

        public const int DEFAULT_TIMEOUT = 30;

        public const int DESCRIPTION_MAX_LENGTH = 2048;

        public string Wsdl { get; set; }

        public string Endpoint { get; set; }

        public SoapMessage Message { get; set; }

        public SoapMessageValidation Validation { get; set; }

        /// <summary>
        /// The range admits 1 to 3600 inclusive, and new requests start at 30. The attribute takes
        /// effect only where data annotations are validated.
        /// </summary>
        [Range(TIMEOUT_MINVALUE, TIMEOUT_MAXVALUE)]
        public int Timeout { get; set; } = DEFAULT_TIMEOUT;
        public string Username { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        [MaxLength(DESCRIPTION_MAX_LENGTH)]
        public string Description { get; set; }
        public int? ExpectedResponseStatusCode { get; set; }

        ISoapRequestInputMessage ISoapRequestInput.Message => this.Message;

        /// <summary>
        /// Unlike the builder's copy, this assigns the same Message and Validation objects, so the
        /// clone shares them with the original.
        /// </summary>
        public SoapRequest Clone()
        {
            return new SoapRequest
            {
                Wsdl = Wsdl,
                Domain = this.Domain,
                Endpoint = Endpoint,
                Message = Message,
                Password = Password,
                Timeout = Timeout,
                Username = Username,
                Validation = Validation,
                ExpectedResponseStatusCode = ExpectedResponseStatusCode,
                Description = Description
            };
        }
    }
}

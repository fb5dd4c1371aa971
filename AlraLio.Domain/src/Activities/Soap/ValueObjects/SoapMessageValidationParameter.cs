/*
 * A name and type pair checked in a SOAP response. Clone returns a new instance holding both
 * strings, so changing the copy leaves the original untouched.
 */
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Domain.Activities.Soap.ValueObjects
{
    public class SoapMessageValidationParameter : ICloneable<SoapMessageValidationParameter>
    {
        public string Name { get; set; }
        public string Type { get; set; }

        public SoapMessageValidationParameter Clone()
        {
            return new SoapMessageValidationParameter
            {
                Name = Name,
                Type = Type
            };
        }
    }
}

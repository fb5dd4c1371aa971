/*
 * Describes the expected response of a SOAP call as a type name plus named, typed parameters.
 * Clone builds a new list of cloned parameters, so the copy and the original can change
 * independently; a null list stays null.
 */
using System.Collections.Generic;
using System.Linq;

using AlraLio.Abstractions.Patterns;

namespace AlraLio.Domain.Activities.Soap.ValueObjects
{
    public class SoapMessageValidation : ICloneable<SoapMessageValidation>
    {
        public string ResponseTypeName { get; set; }
        public ICollection<SoapMessageValidationParameter> Parameters { get; set; }

        public SoapMessageValidation Clone()
        {
            return new SoapMessageValidation
            {
                Parameters = Parameters?.Select(x => x.Clone()).ToList(),
                ResponseTypeName = ResponseTypeName
            };
        }

        /// <summary>
        /// Creates the list on first use, so parameters can be added even when the list was never
        /// set.
        /// </summary>
        public void AddParameter(string name, string type)
        {
            if (Parameters == null)
            {
                Parameters = new List<SoapMessageValidationParameter>();
            }
            Parameters.Add(new SoapMessageValidationParameter { Name = name, Type = type });
        }
    }
}

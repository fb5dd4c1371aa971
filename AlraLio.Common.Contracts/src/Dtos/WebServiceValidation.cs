/*
 * Describes a web-service call: service and method, typed parameters, return type and expected
 * return, SOAP envelope, action and endpoint, plus a description and timeout. Neither this class
 * nor Parameter has data-contract attributes, so DataContractSerializer treats them as plain types
 * and writes their public read/write properties.
 */
using System;

namespace AlraLio.Common.Contracts.Dtos
{
    public class WebServiceValidation
    {
        public string ServiceName { get; set; }

        public string MethodName { get; set; }

        public string ReturnType { get; set; }

        public string ExpectedReturn { get; set; }

        public Parameter[] Parameters { get; set; }

        public string SoapEnvelope { get; set; }

        public string SoapAction { get; set; }

        public string SoapEndpoint { get; set; }

        public string WebServiceDescription { get; set; }

        public int WebServiceTimeout { get; set; }
    }

    public class Parameter
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }
}

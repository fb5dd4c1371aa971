/*
 * Describes an operation to validate: the service and operation names, the expected return type
 * and value, and the SOAP data and timeout for calling it. WsdOperationParam holds one parameter's
 * name and type.
 */
namespace AlraLio.Engine.Common
{
    public class WsdlValidationOperation
    {
        public string ServiceName { get; set; }

        public string Operation { get; set; }

        public string ReturnType { get; set; }

        public string ExpectedReturn { get; set; }

        public WsdOperationParam[] Parameters { get; set; }

        public string SoapEnvelope { get; set; }

        public string SoapAction { get; set; }

        public string Endpoint { get; set; }

        /// <summary>
        /// A per-operation int, matching the int timeout that InvokeSoapOperation takes.
        /// </summary>
        public int WebserviceTimeout { get; set; }
    }

    public class WsdOperationParam
    {
        public string Name { get; set; }

        public string Type { get; set; }
    }
}

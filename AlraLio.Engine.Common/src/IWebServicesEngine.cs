/*
 * Declares SOAP web service tools: reading operations from a URI, invoking an operation by
 * endpoint, action and envelope, reading a response body as a string, validating a contract, and
 * calling a set of operations.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
    public interface IWebServicesEngine : IAlraLioEngine
	{
		Dictionary<string, List<WsdlServiceOperation>> GetServiceOperations(string uri);

		HttpWebResponse InvokeSoapOperation(string soapEndpoint, string soapAction, string envelope, int WebserviceTimeout, NetworkCredential credentials);

        string GetHttpWebRequestResponseStream(WebResponse response);

		/// <summary>
		/// Returns a bool and passes error text back through the out StringBuilder.
		/// </summary>
		bool ValidateContract(Dictionary<string, List<WsdlServiceOperation>> currentServiceOperations, IEnumerable<WsdlValidationOperation> operationsToValidate, out StringBuilder stringErros);

		/// <summary>
		/// Returns a dictionary of string keys to OperationResult lists, each result holding an
		/// error flag, logs, the response and its body text.
		/// </summary>
		Dictionary<string, List<OperationResult>> ValidadeOperationCalls(IEnumerable<WsdlValidationOperation> validatingOperations, NetworkCredential networkCredential);
	}
}

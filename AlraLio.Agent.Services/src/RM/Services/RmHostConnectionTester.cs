/*
 * Tests a connection to an RM host by requesting the schema of a fixed data server with the given
 * credentials. The request is built the same way as a schema lookup: validate the input, have the
 * builder make the SOAP request, then send it through the SOAP handler with a 30-second timeout.
 * The result text is discarded; success means the returned task completes without a fault.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Agent.Services.RM.Services
{
	public class RmHostConnectionTester : IRmHostConnectionTester
	{
		/// <summary>
		/// The fixed data server whose schema serves as the probe, so the caller supplies only the
		/// host and credentials.
		/// </summary>
		public const string COMPANY_DATA_SERVER_NAME = "GlbColigadaDataBR";

		private readonly IRMDataServerRequestBuilder _rmRequestBuilder;
		private readonly IRMSoapRequestHandler _rmSoapRequestHandler;

		public RmHostConnectionTester(IRMDataServerRequestBuilder rmRequestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
		{
			_rmRequestBuilder = rmRequestBuilder ?? throw new ArgumentNullException(nameof(rmRequestBuilder));
			_rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
		}

		/// <summary>
		/// This method is not async. Invalid input throws straight from the call, while request
		/// failures surface only when the caller awaits the returned task.
		/// </summary>
		public Task Test(AgentTestRmHostConnectionInput input)
		{
			ThrowIfInvalidInput(input);

			var schemaInput = new RMHostGetSchemaRequestInput
			{
				DataServerName = COMPANY_DATA_SERVER_NAME,
				RMHostUrl = input.RmHostUrl
			};

			var request = _rmRequestBuilder.GetSchema(schemaInput).Build();

			var soapInput = new RMSoapRequestInput
			{
				RMHostUrl = request.SoapEndpoint,
				Password = input.Password,
				Username = input.Username,
				Action = request.Action,
				Envelope = request.Envelope,
				Timeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds
			};

			// The handler's task is returned without awaiting it, which hides its string result
			// from callers.
			return _rmSoapRequestHandler.ExecuteAsync(soapInput);
		}

		private void ThrowIfInvalidInput(AgentTestRmHostConnectionInput input)
		{
			if (input is null) throw new ArgumentNullException("Os dados informados são inválidos");
			
			// A blank URL is rejected explicitly before the WebPath check, with the same message
			// as an invalid one.
			if (string.IsNullOrWhiteSpace(input.RmHostUrl) || !WebPath.IsValid(input.RmHostUrl))
				throw new ArgumentException("A URL do RM Host deve ser válida.", nameof(input.RmHostUrl));
			
			if (string.IsNullOrWhiteSpace(input.Username))
				throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
			
			if (string.IsNullOrWhiteSpace(input.Password))
				throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
		}
	}
}

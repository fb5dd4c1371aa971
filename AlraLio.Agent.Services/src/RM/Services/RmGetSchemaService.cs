/*
 * Fetches the schema of a named RM data server. It validates the input, has the request builder
 * produce a GetSchema SOAP request for the host, and sends that request with the caller's
 * credentials through the SOAP handler. The handler's string result is returned unchanged.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Agent.Services.RM.Services
{
	public class RmGetSchemaService : IRmGetSchemaService
	{
		private readonly IRMDataServerRequestBuilder _rmRequestBuilder;
		private readonly IRMSoapRequestHandler _rmSoapRequestHandler;

		public RmGetSchemaService(IRMDataServerRequestBuilder rmRequestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
		{
			_rmRequestBuilder = rmRequestBuilder ?? throw new ArgumentNullException(nameof(rmRequestBuilder));
			_rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
		}

		public async Task<string> GetSchema(AgentGetFilterParamsInput input)
		{
			ThrowIfInvalidInput(input);

			var inputSchema = new RMHostGetSchemaRequestInput
			{
				DataServerName = input.DataServerName,
				RMHostUrl = input.RmHostUrl
			};

			// The builder supplies the SOAP endpoint, action and envelope. Credentials are not
			// part of the built request; the next step adds them.
			var request = _rmRequestBuilder.GetSchema(inputSchema).Build();

			// Timeout is in milliseconds, so 30 seconds becomes 30000. The endpoint sent is the
			// one the builder derived, not the raw host URL.
			var inputRequst = new RMSoapRequestInput
			{
				RMHostUrl = request.SoapEndpoint,
				Password = input.Password,
				Username = input.Username,
				Action = request.Action,
				Envelope = request.Envelope,
				Timeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds
			};

			var result = await _rmSoapRequestHandler.ExecuteAsync(inputRequst);
			
			return result;
		}

		/// <summary>
		/// All four fields are required. Blank values are rejected before the builder or handler is
		/// touched.
		/// </summary>
		private void ThrowIfInvalidInput(AgentGetFilterParamsInput input)
		{
			if (input is null) throw new ArgumentNullException($"Os dados informados são inválidos");

			// The host URL is only checked for being non-blank here, not passed through
			// WebPath.IsValid.
			if (string.IsNullOrWhiteSpace(input.RmHostUrl))
				throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));
			
			if (string.IsNullOrWhiteSpace(input.Username))
				throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
			
			if (string.IsNullOrWhiteSpace(input.Password))
				throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
			
			if (string.IsNullOrWhiteSpace(input.DataServerName))
				throw new ArgumentException("O nome do DataServer é obrigatório.", nameof(input.DataServerName));
		}
	}
}

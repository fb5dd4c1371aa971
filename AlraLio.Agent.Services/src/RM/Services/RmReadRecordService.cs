/*
 * Reads one record from a named RM data server. It validates the input and builds a ReadRecord
 * SOAP request from the host URL, data server, primary keys and context. It sends that request
 * with the caller's credentials through the SOAP handler and returns the raw string result. It
 * follows the same build-then-send steps as the schema lookup; only the request the builder makes
 * differs.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Agent.Services.RM.Services
{
	public class RmReadRecordService : IRmReadRecordService
	{
		private readonly IRMDataServerRequestBuilder _rmRequestBuilder;
		private readonly IRMSoapRequestHandler _rmSoapRequestHandler;

		public RmReadRecordService(IRMDataServerRequestBuilder rmRequestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
		{
			_rmRequestBuilder = rmRequestBuilder ?? throw new ArgumentNullException(nameof(rmRequestBuilder));
			_rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
		}

		public async Task<string> GetReadRecord(AgentReadRecordInput input)
		{
			ThrowIfInvalidInput(input);

			// PrimaryKeys goes to the builder as one string. Context is copied without any check
			// and may be null.
			var inputReadRecord = new RmDataServerReadRecordRequestInput
			{
				RMHostUrl = input.RmHostUrl,
				DataServerName = input.DataServerName,
				PrimaryKey = input.PrimaryKeys,
				Context = input.Context
			};

			// The builder derives the SOAP endpoint, action and envelope from the record input;
			// the credentials are added in the next step.
			var request = _rmRequestBuilder.GetReadRecord(inputReadRecord).Build();

			// The type is written with its full namespace because that namespace is not imported
			// here. The timeout of 30 seconds becomes 30000 ms.
			var inputRequst = new AlraLio.Engine.Rm.RMHost.Inputs.RMSoapRequestInput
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

		private void ThrowIfInvalidInput(AgentReadRecordInput input)
		{
			// Unlike the other checks in these services, this one passes a parameter name together
			// with the message.
			if (input is null)
				throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");

			if (string.IsNullOrWhiteSpace(input.RmHostUrl))
				throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));
			
			if (string.IsNullOrWhiteSpace(input.Username))
				throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
			
			if (string.IsNullOrWhiteSpace(input.Password))
				throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
			
			if (string.IsNullOrWhiteSpace(input.DataServerName))
				throw new ArgumentException("O nome do DataServer é obrigatório.", nameof(input.DataServerName));
			
			// Primary keys must be non-blank, in addition to the other fields.
			if (string.IsNullOrWhiteSpace(input.PrimaryKeys)) throw new ArgumentException("As chaves primárias são obrigatórias.", nameof(input.PrimaryKeys));	
		}
	}
}

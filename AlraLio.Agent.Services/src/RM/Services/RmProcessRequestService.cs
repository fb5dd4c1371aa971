/*
 * Builds an RM process execution request from an existing job execution. It first fetches that
 * execution's parameter XML from the host through the process reader. It then feeds the XML to the
 * process request builder and returns the builder's output with placeholders. The builder holds
 * state between calls: the Execute step configures it and the argument-less Build step reads that
 * configuration.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Services;

namespace AlraLio.Agent.Services.RM.Services
{
	public class RmProcessRequestService : IRmProcessRequestService
	{
		private readonly IRMProcessReaderService _processReader;
		private readonly IRMProcessRequestBuilder _requestBuilder;

		public RmProcessRequestService(IRMProcessReaderService processReader, IRMProcessRequestBuilder requestBuilder)
		{
			_processReader = processReader ?? throw new ArgumentNullException(nameof(processReader));
			_requestBuilder = requestBuilder ?? throw new ArgumentNullException(nameof(requestBuilder));
		}

		public async Task<RmProcessRequestXmlResultDto> GetProcessRequestAsync(AgentProcessRequestInput input)
		{
			ThrowIfInvalidInput(input);

			// This must finish first because the fetched XML becomes the parameters of the request
			// built next.
			var paramsProcXml = await GetParamsProcXmlAsync(input);

			return GetProcessRequest(input, paramsProcXml);
		}

		/// <summary>
		/// Copies the host, credentials and both job IDs into the reader's input; the task is
		/// returned without awaiting.
		/// </summary>
		private Task<string> GetParamsProcXmlAsync(AgentProcessRequestInput input)
		{
			var getParamsProcInput = new GetProcessParamsProcXmlInput
			{
				RmHostUrl = input.RmHostUrl,
				Username = input.Username,
				Password = input.Password,
				JobExecutionId = input.JobExecutionId,
				JobId = input.JobId
			};

			return _processReader.GetProcessParamsProcXmlAsync(getParamsProcInput);
		}

		private RmProcessRequestXmlResultDto GetProcessRequest(AgentProcessRequestInput input, string paramsProcXml)
		{
			var executeProcessRequestInput = new RMHostExecuteProcessRequestInput
			{
				RMHostUrl = input.RmHostUrl,
				JobParamsProcXml = paramsProcXml
			};

			// The return value is ignored. The call is kept for its effect on the builder, which
			// the next line reads, so the two calls must stay in this order.
			_requestBuilder.ExecuteWithXmlParams(executeProcessRequestInput);

			// Takes only the host URL and parameter XML configured above; the credentials are not
			// passed to the builder.
			var processRequestResult = _requestBuilder.BuildWithPlaceholders<RmProcessRequestXmlResultDto>();

			return processRequestResult;
		}

		private void ThrowIfInvalidInput(AgentProcessRequestInput input)
		{
			if (input is null) throw new ArgumentNullException($"Os dados informados são inválidos");

			if (!WebPath.IsValid(input.RmHostUrl))
				throw new ArgumentException("A URL do RM Host não é válida.", nameof(input.RmHostUrl));
			
			if (string.IsNullOrWhiteSpace(input.Username))
				throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
			
			if (string.IsNullOrWhiteSpace(input.Password))
				throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
			
			// Both IDs must be positive. Zero or a negative value is rejected before the host is
			// contacted.
			if (input.JobId <= 0)
				throw new ArgumentException("O ID do job deve ser maior que zero.", nameof(input.JobId));
			
			if (input.JobExecutionId <= 0)
				throw new ArgumentException("O ID da execução do job deve ser maior que zero.", nameof(input.JobExecutionId));
		}
	}
}

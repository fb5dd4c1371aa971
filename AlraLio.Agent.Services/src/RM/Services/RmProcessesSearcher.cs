/*
 * Searches an RM host for recently executed processes. It checks the host URL, credentials and
 * page size, copies them into the engine's search input, and delegates the search to the injected
 * searcher. No filtering or paging happens here; PageSize is passed through as is.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;
using AlraLio.Engine.Rm.RMHost.Processes.Services;

namespace AlraLio.Agent.Services.RM.Services
{
	public class RmProcessesSearcher : IRmProcessesSearcher
	{
		private readonly IRMRecentExecutedProcessesSearcher _recentExecutedProcessesSearcher;

		public RmProcessesSearcher(IRMRecentExecutedProcessesSearcher recentExecutedProcessesSearcher)
		{
			_recentExecutedProcessesSearcher = recentExecutedProcessesSearcher ?? throw new ArgumentNullException(nameof(recentExecutedProcessesSearcher));
		}

		/// <summary>
		/// This method is not async. Invalid input throws from the call itself, while search
		/// failures surface in the returned task.
		/// </summary>
		public Task<IEnumerable<RmJobExecutionDto>> SearchAsync(AgentSearchProcessesInput input)
		{
			ThrowIfInvalidInput(input);

			var searchInput = new RMLastExecutedProcessesSearchInput
			{
				RmHostUrl = input.RmHostUrl,
				Username = input.Username,
				Password = input.Password,
				PageSize = input.PageSize
			};

			// The searcher's task is returned directly, so its result reaches the caller without
			// any change.
			return _recentExecutedProcessesSearcher.SearchAsync(searchInput);
		}

		private void ThrowIfInvalidInput(AgentSearchProcessesInput input)
		{
			if (input is null) throw new ArgumentNullException($"Os dados informados são inválidos");

			if (string.IsNullOrWhiteSpace(input.RmHostUrl) || !WebPath.IsValid(input.RmHostUrl))
				throw new ArgumentException("A URL do RM Host deve ser válida.", nameof(input.RmHostUrl));
			
			if (string.IsNullOrWhiteSpace(input.Username))
				throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
			
			if (string.IsNullOrWhiteSpace(input.Password))
				throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
			
			// Only the size is checked; no page index is copied into the search input.
			if (input.PageSize <= 0)
				throw new ArgumentException("O tamanho da página deve ser maior que 0.", nameof(input.PageSize));
		}
	}
}

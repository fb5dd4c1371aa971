/*
 * Reads the RM broker's server list through its API and keeps the servers whose name contains an
 * optional data-server name, ignoring case. It returns one page of the filtered list with paging
 * metadata. Input is validated first, so the broker is only called once the URL, credentials and
 * page bounds have passed the checks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RmBroker;

namespace AlraLio.Agent.Services.RM.Services
{
	public class BrokerDataReaderService : IBrokerDataReaderService
	{
		private readonly IRmBrokerReader _brokerReader;

		public BrokerDataReaderService(IRmBrokerReader brokerReader)
		{
			_brokerReader = brokerReader ?? throw new ArgumentNullException(nameof(brokerReader));
		}

		public async Task<RmBrokerData> GetBrokerDataAsync(AgentGetBrokerDataInput input)
		{
			ThrowIfInvalidInput(input);

			// The whole server list is fetched on each call; paging below happens in memory.
			var data = await _brokerReader.GetServersFromApiAsync(input.RmHostUrl, input.ServiceDescriptor, input.Username, input.Password);
			// The total is counted on the server list after the name filter is applied.
			var filtered = FilterBrokerServersByRmDataServerName(input.RmDataServerName, data).ToList();
			var totalCount = filtered.Count;
			
			// Paging is zero-based: PageIndex 2 with PageSize 10 skips 20 servers and takes up to
			// 10.
			var firstIndex = input.PageIndex * input.PageSize;
			var servers = filtered
				.Skip(firstIndex)
				.Take(input.PageSize);

			// Servers is a deferred Skip/Take over the materialized filtered list. HasNextPage
			// compares the end of this page with the filtered total: with 25 servers and PageSize
			// 10, PageIndex 2 gives 20 + 10 < 25, false, while PageIndex 1 gives 10 + 10 < 25,
			// true.
			return new RmBrokerData
			{
				Servers = servers,
				TotalCount = totalCount,
				PageIndex = input.PageIndex,
				PageSize = input.PageSize,
				HasNextPage = firstIndex + input.PageSize < totalCount
			};
		}

		/// <summary>
		/// Checks stop at the first failure. The null check must come first because every later
		/// check reads members of input.
		/// </summary>
		private void ThrowIfInvalidInput(AgentGetBrokerDataInput input)
		{
			if (input is null)
			{
				throw new ArgumentNullException(nameof(input));
			}

			if (!WebPath.IsValid(input.RmHostUrl))
			{
				throw new ArgumentNullException(nameof(input.RmHostUrl), "A URL do RM Host é inválida.");
			}

			if (string.IsNullOrWhiteSpace(input.ServiceDescriptor))
			{
				throw new ArgumentNullException(nameof(input.ServiceDescriptor), "O service descriptor não pode ser nulo ou vazio.");
			}

			if (string.IsNullOrWhiteSpace(input.Username))
			{
				throw new ArgumentNullException(nameof(input.Username), "O username não pode ser nulo ou vazio.");
			}

			if (string.IsNullOrWhiteSpace(input.Password))
			{
				throw new ArgumentNullException(nameof(input.Password), "O password não pode ser nulo ou vazio.");
			}

			if (input.PageIndex < 0)
			{
				throw new ArgumentOutOfRangeException(nameof(input.PageIndex), "O índice da página não pode ser negativo.");
			}

			if (input.PageSize <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(input.PageSize), "O tamanho da página deve ser maior que 1.");
			}
		}

		private static IEnumerable<RmBrokerServerDto> FilterBrokerServersByRmDataServerName(string rmDataServerName, IEnumerable<RmBrokerServerDto> brokerServers)
		{
			// A null, empty or whitespace filter keeps every server.
			return brokerServers.Where(x => string.IsNullOrWhiteSpace(rmDataServerName) || NameContainsDataServerName(rmDataServerName, x.Name));
		}

		private static bool NameContainsDataServerName(string rmDataServerName, string name)
		{
			// A server whose name is null gives null from the null-conditional, and null >= 0 is
			// false, so that server is dropped whenever a filter is set.
			return name?.IndexOf(rmDataServerName, StringComparison.OrdinalIgnoreCase) >= 0;
		}
	}
}

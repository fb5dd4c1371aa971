/*
 * Reads the list of services an RM host exposes. It sends an authenticated GET to the host's
 * RMSRestDataServer/getAvailableServices path and deserializes the JSON body into service DTOs. A
 * non-empty list goes to the mapper for display names and ordering.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Abstractions.Extensions;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Http;
using AlraLio.Engine.Rm.Exceptions;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public class RmAvailableServicesReader : IRmAvailableServicesReader
    {
        private readonly IHttpRequestHandler _httpRequestHandler;
        private readonly IRmAvailableServicesMapper _servicesMapper;

        public RmAvailableServicesReader(IHttpRequestHandler httpRequestHandler, IRmAvailableServicesMapper servicesMapper)
        {
            _httpRequestHandler = httpRequestHandler ?? throw new ArgumentNullException(nameof(httpRequestHandler));
            _servicesMapper = servicesMapper ?? throw new ArgumentNullException(nameof(servicesMapper));
        }

        public async Task<IEnumerable<RmAvailableServiceDto>> GetAvailableServicesAsync(AgentGetRmAvailableServicesInput input)
        {
            // TrimEnd removes every trailing slash, so a base URL ending in '/' or '//' still
            // yields exactly one slash before RMSRestDataServer.
            var requestUrl = input.RmHostUrl.TrimEnd('/') + "/RMSRestDataServer/getAvailableServices";
            var headers = new Dictionary<string, IEnumerable<string>>();

            // Credentials travel in a Basic Authorization header built by the shared extension.
            headers.AddBasicAuthorizationHeader(input.Username, input.Password);

            // The timeout value passed is 30, the seconds in a 30-second span.
            var requestInput = new HttpRequestInput
            {
                Url = requestUrl,
                Method = HttpMethod.Get,
                Headers = headers,
                Timeout = (int)TimeSpan.FromSeconds(30).TotalSeconds
            };

            var response = await _httpRequestHandler.ExecuteAsync(requestInput);

            // Any non-success status fails the call, with the status code in the message, before
            // the body is read.
            if (!response.IsSuccessStatusCode)
            {
                throw new InvalidRMOperationXmlException($"Erro ao obter serviços disponíveis. Status: {response.StatusCode}");
            }

            var services = JsonConvert.DeserializeObject<List<RmAvailableServiceDto>>(response.Body);

            // A null or empty JSON array returns an empty sequence and skips the mapper.
            if (services == null || !services.Any())
            {
                return Enumerable.Empty<RmAvailableServiceDto>();
            }

            return _servicesMapper.MapServices(services);
        }
    }
}

/*
 * Fetches the list of broker services from the RM host's REST data server. GetServersFromApiAsync
 * first rejects blank arguments, then builds the service URL and sends a GET with Basic
 * authorization and a 30-second timeout. A non-success status throws, while a successful body is
 * passed to the injected WADL parser, whose result is returned unchanged. Both dependencies are
 * required at construction.
 */
using AlraLio.Engine.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Abstractions.Extensions;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.Exceptions;

namespace AlraLio.Engine.Rm.RmBroker
{
    public class RmBrokerReader : IRmBrokerReader
    {
        private readonly IHttpRequestHandler _httpRequestHandler;
        private readonly IRmWadlParser _wadlParser;

        public RmBrokerReader(
            IHttpRequestHandler httpRequestHandler,
            IRmWadlParser wadlParser)
        {
            // Null dependencies fail at construction instead of on the first request.
            _httpRequestHandler = httpRequestHandler ?? throw new ArgumentNullException(nameof(httpRequestHandler));
            _wadlParser = wadlParser ?? throw new ArgumentNullException(nameof(wadlParser));
        }

        public async Task<IEnumerable<RmBrokerServerDto>> GetServersFromApiAsync(
            string rmHostUrl,
            string serviceDescriptor,
            string username,
            string password)
        {
            // Validation runs before any header or URL work, so nothing is sent with missing
            // credentials.
            ThrowIfInvalidInput(rmHostUrl, serviceDescriptor, username, password);

            var apiUrl = BuildApiUrl(rmHostUrl, serviceDescriptor);

            // Configurar autenticação Basic
            var headers = new Dictionary<string, IEnumerable<string>>();
            // Adds the username and password as a Basic authorization header.
            headers.AddBasicAuthorizationHeader(username, password);

            // Configurar timeout de 30 segundos
            var timeout = (int)TimeSpan.FromSeconds(30).TotalSeconds;

            // Fazer requisição GET
            var httpInput = new HttpRequestInput
            {
                Url = apiUrl,
                Method = HttpMethod.Get,
                Headers = headers,
                Timeout = timeout
            };

            // Timeout carries 30, the TotalSeconds of a 30-second span.
            var httpResponse = await _httpRequestHandler.ExecuteAsync(httpInput);

            // Any non-success status throws with the status code, and the body is not parsed.
            if (!httpResponse.IsSuccessStatusCode)
            {
                throw new InvalidRMOperationXmlException(
                    $"Erro ao obter serviços do broker. Status: {httpResponse.StatusCode}");
            }

            // Parsear XML WADL para extrair serviços
            var services = _wadlParser.ParseServicesFromWadl(httpResponse.Body);

            return services;
        }

        /// <summary>
        /// Whitespace-only values are rejected like null, and every case throws
        /// ArgumentNullException.
        /// </summary>
        private static void ThrowIfInvalidInput(
            string rmHostUrl,
            string serviceDescriptor,
            string username,
            string password)
        {
            if (string.IsNullOrWhiteSpace(rmHostUrl))
                throw new ArgumentNullException(nameof(rmHostUrl), "URL do RM Host não pode ser nula ou vazia.");

            if (string.IsNullOrWhiteSpace(serviceDescriptor))
                throw new ArgumentNullException(nameof(serviceDescriptor), "Service descriptor não pode ser nulo ou vazio.");

            if (string.IsNullOrWhiteSpace(username))
                throw new ArgumentNullException(nameof(username), "Username não pode ser nulo ou vazio.");

            if (string.IsNullOrWhiteSpace(password))
                throw new ArgumentNullException(nameof(password), "Password não pode ser nulo ou vazio.");
        }

        /// <summary>
        /// TrimEnd and TrimStart remove repeated slashes too, so base "x//" with descriptor "//Y"
        /// gives "x/RMSRestDataServer/service/Y" with exactly one slash at each join.
        /// </summary>
        private string BuildApiUrl(string rmHostUrl, string serviceDescriptor)
        {
            // Remover trailing slash se existir
            var baseUrl = rmHostUrl.TrimEnd('/');

            // Remover leading slash do service descriptor se existir
            var descriptor = serviceDescriptor.TrimStart('/');

            // Construir URL completa
            return $"{baseUrl}/RMSRestDataServer/service/{descriptor}";
        }
    }
}

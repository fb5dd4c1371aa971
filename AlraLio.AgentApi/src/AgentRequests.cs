using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using AlraLio.Core.Api;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;

namespace AlraLio.AgentApi
{
    /// <summary>
    /// The two ways the Host talks to an Agent: a REST route answering a <see cref="DefaultResponse"/>,
    /// or a GraphQL field whose value becomes the Data of a <see cref="DefaultResponse"/>. A failed
    /// call (transport, refused token, GraphQL errors) comes back as a failed response, not thrown.
    /// </summary>
    internal static class AgentRequests
    {
        /// <summary>
        /// GraphQL variables are matched by their camelCase field names.
        /// </summary>
        private static readonly JsonSerializer _variablesSerializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        });

        public static async Task<DefaultResponse> PostAsync(IHttpRequestHandler agent, string route, object input)
        {
            IHttpResponseResource response = null;
            try
            {
                response = await agent.ExecuteAsync(new HttpRequestInput
                {
                    Method = HttpMethod.Post,
                    Url = route,
                    Body = new HttpRequestInputBody { MediaType = "application/json", Content = JsonConvert.SerializeObject(input) }
                });

                return JsonConvert.DeserializeObject<DefaultResponse>(response.Body)
                    ?? DefaultResponse.Failed($"Resposta vazia do Agent ({response.StatusCode}).");
            }
            catch (Exception ex)
            {
                return DefaultResponse.Failed($"Erro ao comunicar com o Agent. {response?.Body}".TrimEnd(), ex);
            }
        }

        public static async Task<DefaultResponse> RequestAsync<T>(IGraphQLRequestHandler agent, string query, object variables, string path)
        {
            try
            {
                var response = await agent.RequestAsync(new GraphQLRequestInput
                {
                    Query = query,
                    Variables = Newtonsoft.Json.Linq.JObject.FromObject(variables, _variablesSerializer)
                });

                return DefaultResponse.Success(null, response.GetValue<T>(path));
            }
            catch (Exception ex)
            {
                return DefaultResponse.Failed(ex.Message);
            }
        }
    }
}

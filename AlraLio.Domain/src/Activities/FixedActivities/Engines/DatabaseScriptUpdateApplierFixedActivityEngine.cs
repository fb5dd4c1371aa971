/*
 * Asks a remote upgrade web server whether a database alias has pending scripts and, if so, runs
 * the upgrade, reporting each step on the activity status. InternalExecuteAsync drives the
 * sequence. It reads and validates parameters and resolves which alias to use. It then builds an
 * HttpClient that carries Base64 credentials in a custom header, sends a GET to the pending-check
 * URL and, when that returns true, sends a PUT to the upgrade URL. Any exception along the way,
 * including non-success HTTP responses, is caught at the top and turned into a failed status
 * holding the error's message.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Status;
using AlraLio.Engine.Exports;
using AlraLio.Engine.Rm;
using AlraLio.Domain.Activities.FixedActivities.Inputs;

namespace AlraLio.Domain.Activities.FixedActivities.Engines
{
    public class DatabaseScriptUpdateApplierFixedActivityEngine : IActivityEngine<DatabaseScriptUpdateApplierFixedActivity>
    {
        /// <summary>
        /// Custom header name instead of the standard Authorization header; its value follows the
        /// Basic template below.
        /// </summary>
        public const string CUSTOM_AUTHENTICATION_HEADER_NAME = "CustomAuthorization";
        public const string CUSTOM_AUTHENTICATION_HEADER_VALUE_TEMPLATE = "Basic {0}";
        /// <summary>
        /// Placeholders are host DNS, port and alias; the upgrade template adds the environment as
        /// {3}.
        /// </summary>
        public const string HAS_PENDING_SCRIPT_REQUEST_URL_TEMPLATE = "http://{0}:{1}/UpgUpgradeWebServer/atualizador/HasPendingScript/{2}";
        public const string RUN_UPGRADE_REQUEST_URL_TEMPLATE = "http://{0}:{1}/UpgUpgradeWebServer/atualizador/ExecuteUpgrade/{2}/{3}/noJSON";
        
        private readonly IHttpClientFactory _httpClientFactory;
        
        public DatabaseScriptUpdateApplierFixedActivityEngine(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
        }
        
        public void Execute(IActivityContext<DatabaseScriptUpdateApplierFixedActivity> context)
        {
            // Blocks the caller until the async work ends; no exception escapes, since
            // InternalExecuteAsync catches everything.
            InternalExecuteAsync(context).GetAwaiter().GetResult();
        }
        
        private async Task InternalExecuteAsync(IActivityContext<DatabaseScriptUpdateApplierFixedActivity> context)
        {
            try
            {
                // One counter numbers the stages: parameter resolution gets 1, the pending check 2
                // and the upgrade 3.
                var step = 0;
                var parameters = GetParameters(context, ++step);

                context.CancellationToken.ThrowIfCancellationRequested();
                
                using (var client = GetHttpClient(parameters))
                {
                    context.Status.AddStage(++step, "Verificando se existem scripts com execução pendente na base.");
                    
                    // The HTTP calls receive no cancellation token, so cancellation is only
                    // noticed at the checks between steps.
                    if (await HasPendingScripts(parameters, client))
                    {
                        context.CancellationToken.ThrowIfCancellationRequested();
                        
                        context.Status.AddStage(++step, "Atualizações encontradas, atualizando..");

                        var runUpgradeReturn = await RunScriptUpgrade(parameters, client);

                        // The server answers with an integer, and only 0 counts as success.
                        if (runUpgradeReturn == 0)
                        {
                            context.Status.SetCompleted("Sua base possuía scripts pendentes e foi atualizada com sucesso!");
                        }
                        else
                        {
                            context.Status.SetFailed("Sua base possuía scripts pendentes. Houve falha na tentativa de atualização.");
                        }
                    }
                    else
                    {
                        context.Status.SetCompleted("Sua base não possui scripts pendentes!");
                    }
                }
            }
            catch (Exception exception)
            {
                context.Status.SetFailed(
                    $"Ocorreu algum erro ao fazer a chamada da API de atualização de scripts. Verifique se o Host e o Agent do VALRELIN Automação de Testes subiram como administrador, se o config do Host está corretamente parametrizado e se o usuário informado é válido. Mensagem original: {exception.Message}" + System.Environment.NewLine + exception.InnerException?.Message);
            }
            finally
            {
                context.Status.SetCompleted("Atividade finalizada");
            }
        }

        private DatabaseScriptUpdateApplierFixedActivityInput GetParameters(
            IActivityContext context,
            int step)
        {
            var parameters = context.Parameters.Get<DatabaseScriptUpdateApplierFixedActivityInput>();
            var aliasResources = context.Resources.WithType<IAliasResource>();
            
            // Validation receives the alias resources and runs before the alias is resolved below.
            parameters.ThrowIfHasAnyInvalidParameter(aliasResources);
            UpdateAliasSourceIfNecessary(context, parameters, step);
            
            return parameters;
        }

        private void UpdateAliasSourceIfNecessary(
            IActivityContext context,
            DatabaseScriptUpdateApplierFixedActivityInput parameters,
            int step)
        {
            var aliasParameter = parameters.Alias;

            // An explicit Alias parameter always takes precedence over alias resources.
            if (!string.IsNullOrWhiteSpace(aliasParameter))
            {
                context.Status.AddStage(step, $"Foi encontrado um parâmetro de alias. Será utilizado o alias {aliasParameter}.");
                return;
            }
            
            var fixedActivityAliasResources = context.Resources.WithType<IAliasResource>();

            // With several alias resources, the last one in context order is used. If none reach
            // here, Last() throws InvalidOperationException, which the outer catch turns into a
            // failed status.
            var aliasSource = fixedActivityAliasResources.Last().Name;
            
            if (fixedActivityAliasResources.Count() > 1)
            {
                context.Status.AddStage(step, $"Foi encontrado {fixedActivityAliasResources.Count()} recursos de alias. Será utilizado o alias {aliasSource}.");
            }
            else
            {
                context.Status.AddStage(step, $"Foi encontrado apenas um recursos de alias. Será utilizado o alias {aliasSource}.");
            }
            
            // Writes the chosen name back, because both URL builders read parameters.Alias.
            parameters.Alias = aliasSource;
        }
        
        private HttpClient GetHttpClient(DatabaseScriptUpdateApplierFixedActivityInput parameters)
        {
            var client = _httpClientFactory.CreateClient();

            // Replaces HttpClient's 100-second default, so a request may run up to an hour before
            // it is cancelled with an exception.
            client.Timeout = TimeSpan.FromMinutes(60);

            AddCustomAuthenticationHeader(client, parameters);

            return client;
        }
        
        private void AddCustomAuthenticationHeader(HttpClient client,
            DatabaseScriptUpdateApplierFixedActivityInput parameters)
        {
            // Example: user "a" and password "b" become "a:b", Base64 "YTpi", giving the header
            // value "Basic YTpi".
            var encodedCredentialsToBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{parameters.DbUser}:{parameters.DbUserPassword}"));

            var headerValue = string.Format(CUSTOM_AUTHENTICATION_HEADER_VALUE_TEMPLATE, encodedCredentialsToBase64);
            
            client
                .DefaultRequestHeaders
                .Add(CUSTOM_AUTHENTICATION_HEADER_NAME, headerValue);
        }
        
        private async Task<bool> HasPendingScripts(
            DatabaseScriptUpdateApplierFixedActivityInput parameters,
            HttpClient client)
        {
            var requestUrl = string.Format(
                HAS_PENDING_SCRIPT_REQUEST_URL_TEMPLATE,
                parameters.HostDns,
                parameters.HostPort,
                parameters.Alias);

            var response = await client.GetAsync(requestUrl);
            
            await ThrowIfInvalidResponseStatusCode(response);
            
            var responseContent = await response.Content.ReadAsStringAsync();

            // The body is read as a JSON boolean, and true triggers the upgrade.
            var result = JsonConvert.DeserializeObject<bool>(responseContent);

            return result;
        }
        
        private async Task<int> RunScriptUpgrade(
            DatabaseScriptUpdateApplierFixedActivityInput parameters,
            HttpClient client)
        {
            var requestUrl = string.Format(
                RUN_UPGRADE_REQUEST_URL_TEMPLATE,
                parameters.HostDns,
                parameters.HostPort,
                parameters.Alias,
                parameters.Environment);

            // The PUT carries an empty body; all request data travels in the URL path.
            var content = new StringContent(string.Empty);
            
            var response = await client.PutAsync(requestUrl, content);
            
            await ThrowIfInvalidResponseStatusCode(response);
            
            var responseContent = await response.Content.ReadAsStringAsync();

            var result = JsonConvert.DeserializeObject<int>(responseContent);

            return result;
        }

        private async Task ThrowIfInvalidResponseStatusCode(
            HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                // The response body becomes the exception message, so the server's error text
                // reaches the failed status built in the outer catch.
                throw new Exception(await response.Content.ReadAsStringAsync());
            }
        }
    }
}

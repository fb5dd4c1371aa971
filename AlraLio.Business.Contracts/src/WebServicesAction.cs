/*
 * Runs a web service check in three stages: it fetches the service's operations from its Uri,
 * validates them against the configured expected contract, then calls each configured operation
 * with optional credentials. Progress is reported at 25, 50 and 75 percent, with status text
 * between stages. The operation results are stored on the action, which then adds itself to the
 * shared resource list as an IWebServicesResource so other readers of that list can reach them.
 * Any exception becomes a Failed TestResult carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;
using AlraLio.Core.ServiceModel;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Contracts
{
    [DataContract]
    public class WebServicesAction : AlraLioActionBase, IWebServicesResource, IResourceExchange
    {
        [DataMember]
        public WebServicesDto WebServices { get; set; }

        /// <summary>
        /// Keyed like the engine's result dictionary; DoWork fills it through ToWsOperationResult,
        /// and it stays null until then.
        /// </summary>
        [DataMember]
        public Dictionary<string, List<WebServiceOperationResult>> OperationResults { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, System.Threading.CancellationToken cancellationToken)
        {
            var engine = alraLioEngineFactory.GetBusinessEngine<IWebServicesEngine>();
            OnActivityCompletion(new ActivityCompletionEventArgs(25));
            OnActivityStatus(new ActivityStatusEventArgs("Recuperando as operações..."));
            try
            {
                var serviceOperations = engine.GetServiceOperations(WebServices.Uri);
                // Select is deferred, so each enumeration by ValidateContract and
                // ValidadeOperationCalls builds new WsdlValidationOperation objects from
                // ServicesValidation. A WebServiceTimeout of 0 is replaced by 10 (0 becomes 10, 30
                // stays 30).
                var validationOperation = WebServices.ServicesValidation.Select(x =>
                    new WsdlValidationOperation
                    {
                        ServiceName = x.ServiceName,
                        Operation = x.MethodName,
                        ExpectedReturn = x.ExpectedReturn,
                        ReturnType = x.ReturnType,
                        Parameters = x.Parameters.Select(p => new WsdOperationParam
                        {
                            Name = p.Name,
                            Type = p.Type,                            
                        }).ToArray(),
                        SoapEnvelope = x.SoapEnvelope,
                        SoapAction = x.SoapAction,
                        Endpoint = x.SoapEndpoint,
                        WebserviceTimeout = x.WebServiceTimeout == 0 ? 10 : x.WebServiceTimeout,
                    });

                OnActivityCompletion(new ActivityCompletionEventArgs(50));
                OnActivityStatus(new ActivityStatusEventArgs("Executando validação do contrato..."));

                // A true result marks a failed contract check; logContratoError holds its text and
                // is used only in the failure message below.
                var hasContractErrors = engine.ValidateContract(serviceOperations, validationOperation, out StringBuilder logContratoError);

                OnActivityCompletion(new ActivityCompletionEventArgs(75));
                OnActivityStatus(new ActivityStatusEventArgs("Realizando a chamada das operações..."));

                var credential = GetCredential(WebServices.Properties);

                var opResults = engine.ValidadeOperationCalls(validationOperation, credential);
                OperationResults = ToWsOperationResult(opResults);

                // Runs before the status is worked out, so the resource is published even when
                // validation fails.
                AddResource(resourceExchange);

                // Success requires no contract errors and no operation with HasError under any
                // key.
                var status = !hasContractErrors && !opResults.Values.Any(x => x.Any(y => y.HasError)) ? TestStatusEnum.Success : TestStatusEnum.Failed;
                var logErrors = new System.Text.StringBuilder();
                foreach (var op in opResults.Values)
                {
                    foreach (var operation in op)
                    {
                        logErrors.AppendLine(operation.LogErrors);
                    }
                }

                if (status == TestStatusEnum.Success)
                {
                    // For each key, writes an "Operação:" header followed by the response streams
                    // of its operations, one per line.
                    var logs = string.Join(Environment.NewLine,
                        opResults.Select(x => $"Operação: {x.Key}{Environment.NewLine}{string.Join(Environment.NewLine, x.Value.Select(y => y.ResponseStream))}"));
                    
                    // StatusCode is taken only from the first operation of the first dictionary
                    // entry.
                    return new TestResult(status, Id, WebServices.Name, "Validação efetuada.")
                    {
                        ResultMember = new WebServiceResultMember { TestResult = logs, StatusCode = opResults.Values.ToArray()[0].ToArray()[0].Response.StatusCode },
                        ActivityType = this.GetType().Name
                    };
                }

                // On failure the message is the contract log when the contract check failed;
                // otherwise it is the assertion prefix followed by every operation's LogErrors.
                return new TestResult(status, Id, WebServices.Name,
                                    status == TestStatusEnum.Failed
                                        ? hasContractErrors
                                            ? logContratoError.ToString()
                                            : "Ocorreram erros nas validações de assert. " +
                                                logErrors.ToString()
                                        : "Validação do Web Service executada com sucesso")
                {
                    ActivityType = this.GetType().Name
                };
            }
            catch (Exception ex)
            {
                return new TestResult(TestStatusEnum.Failed, Id, WebServices.Name, ex.Message)
                {
                    ActivityType = this.GetType().Name
                };
            }
        }

        /// <summary>
        /// Requires resourceExchange to actually be a List&lt;IResourceExchange&gt;. Any other
        /// IEnumerable makes the as-cast yield null and the Add throw, which DoWork's catch turns
        /// into a Failed result.
        /// </summary>
        private void AddResource(IEnumerable<IResourceExchange> resourceExchange)
        {
            // The resource is this same object, so the list holds a reference to the action
            // together with its OperationResults.
            IWebServicesResource resource = this;

            resource.Id = this.Id;
            resource.NodeId = this.NodeId;

            (resourceExchange as List<IResourceExchange>).Add(resource);
        }

        /// <summary>
        /// Copies each engine OperationResult into the contract's WebServiceOperationResult field
        /// by field, keeping the keys; Response is assigned as is.
        /// </summary>
        private Dictionary<string, List<WebServiceOperationResult>> ToWsOperationResult(Dictionary<string, List<OperationResult>> currentOpResult)
        {
            var opResult = new Dictionary<string, List<WebServiceOperationResult>>();
            foreach (var item in currentOpResult)
                opResult.Add(item.Key, item.Value.Select(x => new WebServiceOperationResult
                {
                    HasError = x.HasError,
                    LogErrors = x.LogErrors,
                    Operation = x.Operation,
                    Response = x.Response,
                    ResponseStream = x.ResponseStream,
                }).ToList());
            return opResult;
        }

        /// <summary>
        /// With no properties or an empty password no credential is sent, even if a user name is
        /// set.
        /// </summary>
        private NetworkCredential GetCredential(WebServicePropertiesDto properties)
        {
            return properties == null || string.IsNullOrEmpty(properties.Password) ? null : new NetworkCredential
            {
                UserName = properties.User,
                Password = properties.Password,
                Domain = properties.Domain,
            };
        }
    }
}

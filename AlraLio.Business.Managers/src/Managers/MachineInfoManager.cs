/*
 * Exposes machine information and test-support operations as a WCF service: process lists, CPU and
 * memory readings, endpoint addresses of applications under test, web service operation discovery
 * and validation, and SQL queries against a database. InstanceContextMode.Single means one
 * instance serves all calls, so the performance counters created in the constructor are shared by
 * every request. Web service and database work goes through engines obtained from the imported
 * _tfEngFactory, which ManagerBase's constructor fills from the composition container before this
 * constructor body runs. ValidadeWebServiceContract converts the incoming DTOs, then runs a
 * contract check followed by live operation calls.
 */
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Common.WCF;
using AlraLio.Core.Contracts;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Managers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MachineInfoManager : ManagerBase, IMachineInfoService, IServiceContract
    {
        private AppUnderTestConnections _connections = new AppUnderTestConnections();

        private PerformanceCounter _cpuCounter;
        private PerformanceCounter _ramCounter;

        /// <summary>
        /// Set only when ObjectBase.Container is non-null at construction; every engine-based
        /// method here dereferences it.
        /// </summary>
        [Import]
        private IAlraLioEngineFactory _tfEngFactory;
        public MachineInfoManager()
        {
            // Both counters are created in one try, so if the CPU counter fails the RAM counter is
            // also left null, and GetMachineStatus then skips both readings instead of throwing.
            try
            {
                _cpuCounter = new PerformanceCounter
                {
                    CategoryName = "Processor",
                    CounterName = "% Processor Time",
                    InstanceName = "_Total"
                };

                _ramCounter = new PerformanceCounter("Memory", "Available MBytes");
            }
            catch
            {

            }
        }
        /// <summary>
        /// Lists every process visible to this service's account, sorted by name; several instances
        /// of one executable appear once per process Id.
        /// </summary>
        public MachineProcessData[] GetMachineProcess()
        {
            var processList = Process.GetProcesses();

            // generate a list of process names
            return processList
                .Select(process => new MachineProcessData(process.ProcessName, process.Id))
                .OrderBy(p => p.ProcessName)
                .ToArray();
        }

        public MachineStatusData GetMachineStatus()
        {
            var computerInfo = new ComputerInfo();
            var statusData = new MachineStatusData();

            // Any counter failure is swallowed and the partly filled data is returned, so unset
            // fields keep their defaults.
            try
            {
                if (_cpuCounter != null)
                {
                    // % Processor Time is a rate counter whose first NextValue gives no usable
                    // value, so it is primed, then read again after a one-second interval, which
                    // makes every call block about a second.
                    _cpuCounter.NextValue();
                    Thread.Sleep(1000);

                    // TotalMemory is filled only when the CPU counter exists; MemoryAvailable
                    // comes from the RAM counter in megabytes.
                    statusData.TotalMemory = computerInfo.TotalPhysicalMemory;
                    statusData.CpuUsage = _cpuCounter.NextValue();
                }

                if(_ramCounter != null)
                    statusData.MemoryAvailable = _ramCounter.NextValue();
            }
            catch (Exception)
            {

            }

            return statusData;
        }

        public EndPointAddressData[] GetExternalAppToTestAddresses()
        {
            // Segments[1] is the first path segment with its trailing slash: for a path
            // /Calc/Service.svc the segments are "/", "Calc/", "Service.svc", so ServiceName is
            // "Calc/"; a URI with no path segment throws here.
            return AppUnderTestConnections.EndpointAddresses.Select(x => new EndPointAddressData()
            {
                Host = x.Uri.Host,
                Port = x.Uri.Port,
                ServiceName = x.Uri.Segments[1]
            })
            .ToArray();
        }

        public IEnumerable<WebServiceValidation> GetWebServiceOperations(string uri)
        {
            var engine = _tfEngFactory.GetBusinessEngine<IWebServicesEngine>();
            var operations = engine.GetServiceOperations(uri);

            var services = new List<WebServiceValidation>();

            // Each entry maps a service name to its operations, and the result flattens them into
            // one list where every operation carries its service name.
            foreach (var wsInfo in operations)
            {
                var webServiceOperations = wsInfo.Value.Select(x => new WebServiceValidation()
                {
                    ServiceName = wsInfo.Key,
                    MethodName = x.Operation,
                    ReturnType = x.ReturnType,
                    Parameters = x.Parameters
                        .Select(y => new Parameter()
                        {
                            Name = y.Name,
                            Type = y.Type
                        }).ToArray(),
                    SoapAction  = x.SoapAction,
                    SoapEnvelope = x.SoapEnvelope,
                    SoapEndpoint = x.Endpoint
                });

                services.AddRange(webServiceOperations);
            }
            return services;
        }

        /// <summary>
        /// The returned list starts with the contract check result, followed by one entry per
        /// operation call or a single error entry if the calls failed.
        /// </summary>
        public IEnumerable<WebServiceValidationCall> ValidadeWebServiceContract(WebServicesDto webServiceInfo)
        {
            var engine = _tfEngFactory.GetBusinessEngine<IWebServicesEngine>();
            var allVerifications = new List<WebServiceValidationCall>();

            // The conversion is lazy, so each of the two validations below enumerates it and gets
            // its own fresh set of operation objects.
            var operationsToValidate = ToWsdlValidationOperations(webServiceInfo.ServicesValidation);

            allVerifications.Add(ValidateContract(engine, webServiceInfo.Uri, operationsToValidate));
            allVerifications.AddRange(ValidateOperationCall(engine, webServiceInfo.Properties, operationsToValidate));
            return allVerifications;
        }

        private IEnumerable<WebServiceOperationValidationCall> ValidateOperationCall(IWebServicesEngine webServicesEngine, WebServicePropertiesDto wsProperties, IEnumerable<WsdlValidationOperation> operationsToValidate)
        {
            var operationsCalls = new List<WebServiceOperationValidationCall>();
            // Any exception, from building the credential or from the engine, becomes one entry
            // with an empty Operation and BadRequest, while entries already added are kept.
            try
            {
                var credential = GetCredential(wsProperties);

               var  validations = webServicesEngine.ValidadeOperationCalls(operationsToValidate, credential);

                foreach (var validation in validations)
                {
                    foreach (var result in validation.Value)
                    {
                        // A call without a response is reported as BadRequest, and on success the
                        // Log is a fixed message instead of the engine's error log.
                        operationsCalls.Add(new WebServiceOperationValidationCall()
                        {
                            Operation = result.Operation,
                            HasErrors = result.HasError,
                            Log = result.HasError ? result.LogErrors : "Chamada ao serviço executada com sucesso.",
                            ResponseStream = result.ResponseStream,
                            HttpStatusCode = result.Response != null ? result.Response.StatusCode : System.Net.HttpStatusCode.BadRequest
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                operationsCalls.Add(new WebServiceOperationValidationCall()
                {
                    Operation = string.Empty,
                    HasErrors = true,
                    Log = ex.Message,
                    ResponseStream = string.Empty,
                    HttpStatusCode = HttpStatusCode.BadRequest
                });
            }

            return operationsCalls;
        }

        private WebServiceValidationCall ValidateContract(IWebServicesEngine webServicesEngine, string uri, IEnumerable<WsdlValidationOperation> operationsToValidate)
        {
            try
            {
                // The live operations are fetched again from the URI rather than reused from
                // GetWebServiceOperations.
                var operations = webServicesEngine.GetServiceOperations(uri);

                // The engine's boolean result is copied into HasErrors and also chooses whether
                // the builder's text or the fixed success text becomes the Log.
                var isValid = webServicesEngine.ValidateContract(operations, operationsToValidate, out StringBuilder sb);

                return new WebServiceValidationCall()
                {
                    HasErrors = isValid,
                    ValidationType = WebServiceValidationTypeEnum.Contract,
                    Log = isValid ? sb.ToString() : "Sucesso na validação do contrato."
                };
            }
            catch (Exception ex)
            {
                return new WebServiceValidationCall()
                {
                    HasErrors = true,
                    ValidationType = WebServiceValidationTypeEnum.Contract,
                    Log = ex.Message
                };
            }
        }

        private IEnumerable<WsdlValidationOperation> ToWsdlValidationOperations(WebServiceValidation[] webServiceValidation)
        {
            // A WebServiceTimeout of 0 becomes 10; any other value, negative included, passes
            // through unchanged.
            return webServiceValidation.Select(x => new WsdlValidationOperation()
            {
                ServiceName = x.ServiceName,
                Operation = x.MethodName,
                ExpectedReturn = x.ExpectedReturn,
                ReturnType = x.ReturnType,
                Parameters = x.Parameters.Select(p => new WsdOperationParam()
                {
                    Name = p.Name,
                    Type = p.Type
                }).ToArray(),
                SoapEnvelope = x.SoapEnvelope,
                SoapAction = x.SoapAction,
                Endpoint = x.SoapEndpoint,
                WebserviceTimeout = x.WebServiceTimeout == 0 ? 10 : x.WebServiceTimeout
            });
        }

        /// <summary>
        /// Returns null, meaning no explicit credential, when properties are missing or the
        /// password is empty; for example a user with an empty password yields null, and Domain may
        /// be null.
        /// </summary>
        private NetworkCredential GetCredential(WebServicePropertiesDto properties)
        {
            if (properties == null || string.IsNullOrEmpty(properties.Password))
                return null;

            return new NetworkCredential()
            {
                UserName = properties.User,
                Password = properties.Password,
                Domain = properties.Domain
            };
        }

        /// <summary>
        /// Runs dataBaseCompare.Sql as given on a new connection and returns the rows as a
        /// DataTable.
        /// </summary>
        public DataTable MockData(DataBaseCompareDto dataBaseCompare)
        {
            var dbEngine = _tfEngFactory.GetBusinessEngine<IDataBaseEngine>();

            IDbConnection conn;

            // Only SqlServer uses DbName; every other DbType takes the Oracle path, which receives
            // no database name.
            if (dataBaseCompare.DbType == DbTypeEnum.SqlServer)
            {
                conn = dbEngine.CreateSqlConnection(dataBaseCompare.ServerName, dataBaseCompare.DbUser, dataBaseCompare.DbPassword, dataBaseCompare.DbName);
            }
            else
            {
                conn = dbEngine.CreateOracleConnection(dataBaseCompare.ServerName, dataBaseCompare.DbUser, dataBaseCompare.DbPassword, false);
            }

            var result = dbEngine.ExecuteReader(conn, dataBaseCompare.Sql);

            return result;
        }
    }
}

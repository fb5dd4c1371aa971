/*
 * Defines the duplex WCF contract through which a client hands work to a machine server, and the
 * data classes that travel with it. A client submits an ActivityManagerData through AddActivity.
 * It carries a queue of actions typed as AlraLioActionBase, and each action wraps exactly one
 * activity DTO. GetTypeByActivity builds the matching wrapper from a DTO by checking its exact
 * runtime type. While work runs, the server pushes progress and results back through the callback
 * interface as one-way calls. Clients can also query activity status, stop an activity, change its
 * status, or request a C# compilation attempt.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using AlraLio.Common;
using AlraLio.Core.ServiceModel;
using AlraLio.Core.Contracts;
using AlraLio.Core.Common.Utils;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Common.Contracts.Dtos.WebAutomation;

namespace AlraLio.Client.Contracts
{
    /// <summary>
    /// CallbackContract makes this a duplex contract. The session keeps a channel back to the
    /// client, so the server can invoke IMachineServerManagerServiceCallback while an activity is
    /// still running instead of the client having to poll.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMachineServerManagerServiceCallback))]
    public interface IMachineServerManagerService : IServiceContract
    {
        [OperationContract]
        void AddActivity(ActivityManagerData activityManager);
        [OperationContract]
        TestServerStatusData[] GetServerActivitiesStatus();
        [OperationContract]
        bool StopActivity(string activityId);
        [OperationContract]
        bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus);
        [OperationContract]
        CSharpCodeCompilationAttemptResponseDto CSharpCodeCompillationAttempt(CSharpCodeCompilationAttemptRequestDto data);
    }

    [ServiceContract]
    public interface IMachineServerManagerServiceCallback
    {
        /// <summary>
        /// One-way operations send no reply message. The server does not wait for the client to
        /// process each report, and nothing is returned to the server from these calls.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ActivityReport(string something, int activityId);
        [OperationContract(IsOneWay = true)]
        void ActivityPercentageCompleted(float percentage, int activityId);
        [OperationContract(IsOneWay = true)]
        void ActivityFinished(TestExecutionInfoData testExecutionInfo);
    }

    /// <summary>
    /// Every concrete action must appear in this KnownType list, because activities travel as
    /// AlraLioActionBase inside the queue and the serializer resolves the runtime type only from
    /// these declarations.
    /// </summary>
    [DataContract]
    [KnownType(typeof(TestProjectAction))]
    [KnownType(typeof(ScriptSqlAction))]
    [KnownType(typeof(WinFormRecordAction))]
    [KnownType(typeof(DataBaseRestoreAction))]
    [KnownType(typeof(DataBaseCompareAction))]
    [KnownType(typeof(CSharpCodeAction))]
    [KnownType(typeof(WebAutomationCypressAction))]
    [KnownType(typeof(AliasAction))]
    [KnownType(typeof(FileComparerAction))]
    [KnownType(typeof(RestTestAction))]
    [KnownType(typeof(WebServicesAction))]
    [KnownType(typeof(RMTestSuiteAction))]
    public abstract class AlraLioActionBase : DataContractBase
    {
        /// <summary>
        /// Id and NodeId belong to every action subtype. GetTypeByActivity copies Id from the DTO
        /// only in the RestTest and WebServices branches; wrappers built by its other branches
        /// leave Id at 0.
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int NodeId { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/filecomparer",
    "Comparação de Arquivos",
    "Name",
    "Description"
    )]
    public class FileComparerAction : AlraLioActionBase
    {
        [DataMember]
        public FileComparerDto FileComparer { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/rmtestsuite",
    "Suite de Testes RM",
    "Name",
    "Description"
    )]
    public class RMTestSuiteAction : AlraLioActionBase
    {
        [DataMember]
        public RMTestSuiteDto RMTestSuite { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/alias",
    "Alias do RM",
    "Name",
    "Description",
    ResourceOffers = new string[] { "(IAliasResource) Nome do Alias" }
    )]
    public class AliasAction : AlraLioActionBase, IAliasResource
    {
        [DataMember]
        public AliasDto Alias { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/csharpcode",
    "Programa C#",
    "Name",
    "Description"
    )]
    public class CSharpCodeAction : AlraLioActionBase
    {
        [DataMember]
        public CSharpCodeDto CSharpCode { get; set; }
    }

    

    [DataContract]
    [AlraLioAction("api/databasecompare",
    "Comparação de Bases de Dados",
    "Name",
    "Description",
    ResourceNeeds = new string[] { "(IDbResource) Recursos de Banco de Dados" },
    ResourceOffers = new string[] { "(IDbResource) Recursos de Banco de Dados" }
    )]
    public class DataBaseCompareAction : AlraLioActionBase, IDbResource
    {
        [DataMember]
        public DataBaseCompareDto DataBaseCompare { get; set; }

        // This property has no DataMember attribute, so it adds nothing to the serialized form. It
        // exposes the same object as DataBaseCompare, typed as its DataBaseActivityDto base.
        public DataBaseActivityDto DataBase
        {
            get
            {
                return DataBaseCompare;
            }
            set
            {
                // Assigning a DataBaseActivityDto that is not a DataBaseCompareDto throws
                // InvalidCastException here, because the cast is checked at runtime.
                DataBaseCompare = (DataBaseCompareDto)value;
            }
        }
    }

    [DataContract]
    [AlraLioAction("api/databaserestore",
    "Restauração de Bases de Dados",
    "Name",
    "Description",
    ResourceOffers = new string[] { "(IDbResource) Recursos de Banco de Dados" }
    )]
    public class DataBaseRestoreAction : AlraLioActionBase, IDbResource
    {
        [DataMember]
        public DataBaseRestoreDto DataBaseRestore { get; set; }

        // This is the same pattern as DataBaseCompareAction. It is an unserialized view of
        // DataBaseRestore, and the setter throws InvalidCastException for any other
        // DataBaseActivityDto subtype.
        public DataBaseActivityDto DataBase
        {
            get
            {
                return DataBaseRestore;
            }
            set
            {
                DataBaseRestore = (DataBaseRestoreDto)value;
            }
        }
    }

    [DataContract]
    [AlraLioAction("api/webservices",
    "Web Services",
    "Name",
    "Description",
    ResourceOffers = new string[] { "(IWebServicesResource) Resultado dos Testes de Web Services" }
    )]
    public class WebServicesAction : AlraLioActionBase, IWebServicesResource
    {
        [DataMember]
        public WebServicesDto WebServices { get; set; }

        [DataMember]
        public Dictionary<string, List<WebServiceOperationResult>> OperationResults { get; set; }
    }


    [DataContract]
    [AlraLioAction("api/resttest",
    "API's Rest",
    "Name",
    "Description",
    ResourceOffers = new string[] { "Dados do Teste e resultado da chamada à API" }
    )]
    public class RestTestAction : AlraLioActionBase
    {
        [DataMember]
        public RestTestDto RestTest { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/scriptsql",
    "Script Sql",
    "Name",
    "Description",
    ResourceNeeds = new string[] { "(IDbResource) Recursos de Banco de Dados" }
    )]
    public class ScriptSqlAction : AlraLioActionBase
    {
        [DataMember]
        public ScriptSqlDto ScriptSql { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/testplan",
    "Projeto de Testes",
    "Name",
    "Description"
    )]
    public class TestProjectAction : AlraLioActionBase
    {
        [DataMember]
        public TestPlanDto TestProject { get; set; }
    }

    [DataContract]
    [AlraLioAction("api/winform",
    "Scripts Windows Forms",
    "Name",
    "Description",
    ResourceNeeds = new string[] { "(IProcessResource) Processo da Aplicação de Teste" }
    )]
    public class WinFormRecordAction : AlraLioActionBase
    {
        [DataMember]
        public WinFormRecordDto WinFormRecord { get; set; }
    }

    [DataContract]
    public class ActivityManagerData : DataContractBase
    {
        /// <summary>
        /// This backing field stays null until Id is read or assigned. The getter fills it on
        /// demand, so a value that arrives null or empty is replaced on first read.
        /// </summary>
        private string _id;

        [DataMember]
        public string Id
        {
            get
            {
                // A null or empty id is replaced by a new GUID and stored. For example, after Id =
                // "", the first read generates and stores a GUID, and every later read returns
                // that same string until Id is assigned again.
                if (String.IsNullOrEmpty(_id)) _id = Guid.NewGuid().ToString();
                return _id;
            }
            set { _id = value; }
        }

        [DataMember]
        public int ScheduleId { get; set; }
        [DataMember]
        public int AccountId { get; set; }
        [DataMember]
        public DateTime StartedAt { get; set; }
        [DataMember]
        public int ActivityId { get; set; }
        [DataMember]
        public bool IsParallel { get; set; }
        /// <summary>
        /// The data contract serializer does not run constructors or field initializers, so a
        /// deserialized instance may start with this field null. The getter covers that case.
        /// </summary>
        private AlraLioQueue<AlraLioActionBase> _activities;
        [DataMember]
        public AlraLioQueue<AlraLioActionBase> Activities
        {
            // The getter never returns null. If the field is null, including right after
            // Activities = null, it creates and stores an empty queue, so callers can enqueue
            // without a null check.
            get { return _activities ?? (_activities = new AlraLioQueue<AlraLioActionBase>()); }
            set { _activities = value; }
        }

        [DataMember]
        public ActivityStatusEnum ActivityStatus { get; set; }
        [DataMember]
        public bool IsRunningUnderSchedule { get; set; }
        [DataMember]
        public bool IsCodeCoverage { get; set; }
        [DataMember]
        public ProductVersionDto ProductVersion { get; set; }
        [DataMember]
        public ProductDto Product { get; set; }

    }

    public static class AlraLioActionBaseExtensions
    {
        /// <summary>
        /// Maps an activity DTO to its action wrapper with a chain of exact-type tests, one per
        /// supported DTO class. It returns at the first match and throws NotSupportedException when
        /// none matches. A null argument fails on the first GetType call with
        /// NullReferenceException.
        /// </summary>
        static public AlraLioActionBase GetTypeByActivity(this ActivityEntityBaseDto activityDto)
        {
            // The comparison is on exact runtime types, not assignability. A subclass of a listed
            // DTO matches no branch and ends in NotSupportedException.
            if (activityDto.GetType() == typeof(TestPlanDto))
                return new TestProjectAction()
                {
                    TestProject = (TestPlanDto)activityDto
                };

            if (activityDto.GetType() == typeof(ScriptSqlDto))
                return new ScriptSqlAction()
                {
                    ScriptSql = (ScriptSqlDto)activityDto
                };

            if (activityDto.GetType() == typeof(WinFormRecordDto))
                return new WinFormRecordAction()
                {
                    WinFormRecord = (WinFormRecordDto)activityDto
                };

            // Both database branches assign through the DataBase property rather than the typed
            // field. The setter's cast cannot fail here, because the exact type has already been
            // checked.
            if (activityDto.GetType() == typeof(DataBaseRestoreDto))
                return new DataBaseRestoreAction()
                {
                    DataBase = (DataBaseRestoreDto)activityDto
                };

            if (activityDto.GetType() == typeof(DataBaseCompareDto))
                return new DataBaseCompareAction()
                {
                    DataBase = (DataBaseCompareDto)activityDto
                };


            if (activityDto.GetType() == typeof(AliasDto))
                return new AliasAction()
                {
                    Alias = (AliasDto)activityDto
                };

            if (activityDto.GetType() == typeof(CSharpCodeDto))
                return new CSharpCodeAction()
                {
                    CSharpCode = (CSharpCodeDto)activityDto
                };

            if (activityDto.GetType() == typeof(WebAutomationCypressDto))
                return new WebAutomationCypressAction()
                {
                    WebAutomationCypress = (WebAutomationCypressDto)activityDto
                };

            if (activityDto.GetType() == typeof(RMTestSuiteDto))
                return new RMTestSuiteAction()
                {
                    RMTestSuite = (RMTestSuiteDto)activityDto
                };

            if (activityDto.GetType() == typeof(FileComparerDto))
            {
                return new FileComparerAction()
                {
                    FileComparer = (FileComparerDto)activityDto
                };
            }
            // This branch also copies the DTO's Id onto the action. The only other branch that
            // does so is WebServices.
            if (activityDto.GetType() == typeof(RestTestDto))
            {
                return new RestTestAction()
                {
                    RestTest = (RestTestDto)activityDto,                
                    Id = activityDto.Id
                };
            }

            if (activityDto.GetType() == typeof(WebServicesDto))
            {
                return new WebServicesAction()
                {
                    WebServices = (WebServicesDto)activityDto,                
                    Id = activityDto.Id
                };
            }

            // This is reached for any DTO type without a branch above, including
            // ActivityEntityBaseDto itself. A new action type needs a branch here as well as a
            // KnownType entry on AlraLioActionBase.
            throw new NotSupportedException();
        }
    }
}

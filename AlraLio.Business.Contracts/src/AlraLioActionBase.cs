/*
 * Defines the serializable base for runnable actions and the factory that turns an activity DTO
 * into the matching action. Concrete actions inherit the MEF-injected engine factory, schedule and
 * product context, a lazily created queue of test project ids, and two virtual events through
 * which DoWork reports status text and completion percentage. GetTypeByActivity matches the DTO's
 * exact runtime type, wraps the DTO in the corresponding action and copies its Id, so the caller
 * gets an action ready for DoWork.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.Serialization;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Common.Contracts.Dtos.WebAutomation;
using AlraLio.Core.Common;
using AlraLio.Core.Common.Utils;
using AlraLio.Core.Contracts;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Every concrete action sent as a AlraLioActionBase must be listed here or the data contract
    /// serializer rejects it.
    /// </summary>
    [KnownType(typeof(TestProjectAction))]
    [KnownType(typeof(ScriptSqlAction))]
    [KnownType(typeof(WinFormRecordAction))]
    [KnownType(typeof(DataBaseRestoreAction))]
    [KnownType(typeof(DataBaseCompareAction))]
    [KnownType(typeof(CSharpCodeAction))]
    [KnownType(typeof(AliasAction))]
    [KnownType(typeof(FileComparerAction))]
    [KnownType(typeof(RestTestAction))]
    [KnownType(typeof(WebServicesAction))]
    [KnownType(typeof(RMTestSuiteAction))]
    [KnownType(typeof(WebAutomationCypressAction))]
    [DataContract]
    public abstract class AlraLioActionBase : DataContractBase
    {
        /// <summary>
        /// Filled by the constructor's SatisfyImportsOnce call when ObjectBase.Container is set;
        /// the DoWork methods shown call GetBusinessEngine on it, so it must be populated before
        /// they run.
        /// </summary>
        [Import]
        protected IAlraLioEngineFactory alraLioEngineFactory;

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int NodeId { get; set; }

        /// <summary>
        /// Static, so one list is shared by all actions in the process; the constructor creates it
        /// only while it is still null, so entries added through any instance stay visible to every
        /// later one.
        /// </summary>
        public static List<string> SharedAssemblies;
        public AlraLioActionBase()
        {
            // Composition runs on every construction; without a container the import stays null.
            if (ObjectBase.Container != null)
                ObjectBase.Container.SatisfyImportsOnce(this);
            
            if (SharedAssemblies == null)
                SharedAssemblies = new List<string>();
        }

        /// <summary>
        /// The implementations shown both read the shared resources and may add to them:
        /// WebServicesAction adds itself, and WinFormRecordAction looks up a process resource.
        /// </summary>
        public abstract TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// These members are not marked DataMember, so data contract serialization does not carry
        /// them and they must be set on the receiving side.
        /// </summary>
        public bool IsRunningUnderSchedule { get; set; }
        public bool IsCodeCoverage { get; set; }

        public int ScheduleId { get; set; }

        public ProductVersionDto ProductVersion { get; set; }

        private Queue<int> _testProjectIds;

        /// <summary>
        /// Creates an empty queue on first read so callers can enqueue without a null check;
        /// assigning null makes the next read create a fresh queue.
        /// </summary>
        public Queue<int> TestProjectIds
        {
            get
            {
                if (_testProjectIds == null)
                    _testProjectIds = new Queue<int>();

                return _testProjectIds;
            }
            set
            {
                _testProjectIds = value;
            }
        }

        public ProductDto Product { get; set; }

        public virtual event EventHandler<ActivityStatusEventArgs> ActivityStatus;

        /// <summary>
        /// Handlers run synchronously on the thread executing DoWork; with no subscriber the
        /// null-conditional call does nothing.
        /// </summary>
        protected virtual void OnActivityStatus(ActivityStatusEventArgs e)
        {
            ActivityStatus?.Invoke(this, e);
        }

        public virtual event EventHandler<ActivityCompletionEventArgs> ActivityCompletion;

        /// <summary>
        /// Same pattern as OnActivityStatus, carrying a completion percentage instead of text.
        /// </summary>
        protected virtual void OnActivityCompletion(ActivityCompletionEventArgs e)
        {
            ActivityCompletion?.Invoke(this, e);
        }
    }

    public static class AlraLioActionBaseExtensions
    {
        /// <summary>
        /// Compares exact runtime types, so a subclass of a listed DTO falls through to
        /// NotSupportedException. Example: a TestPlanDto with Id 7 yields a TestProjectAction whose
        /// TestProject is that DTO and whose Id is 7.
        /// </summary>
        public static AlraLioActionBase GetTypeByActivity(this ActivityEntityBaseDto activityDto, int productId)
        {
            AlraLioActionBase activity;
            if (activityDto.GetType() == typeof(TestPlanDto))
            {
                activity = new TestProjectAction()
                {
                    TestProject = (TestPlanDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(ScriptSqlDto))
            {
                activity = new ScriptSqlAction()
                {
                    ScriptSql = (ScriptSqlDto)activityDto,
                    Id = activityDto.Id
                };
            }
            else if (activityDto.GetType() == typeof(WinFormRecordDto))
            {
                activity = new WinFormRecordAction()
                {
                    WinFormRecord = (WinFormRecordDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(DataBaseRestoreDto))
            {
                DataBaseRestoreAction restoreAction = new DataBaseRestoreAction()
                {
                    DataBase = (DataBaseRestoreDto)activityDto,
                    Id = activityDto.Id,
                };

                // Stamps the caller's productId through the action's DataBaseRestore member; this
                // is the only branch that uses productId.
                restoreAction.DataBaseRestore.ProductId = productId;

                activity = restoreAction;
            }
            else if (activityDto.GetType() == typeof(DataBaseCompareDto))
            {
                activity = new DataBaseCompareAction()
                {
                    DataBase = (DataBaseCompareDto)activityDto,
                    Id = activityDto.Id
                };
            }
            else if (activityDto.GetType() == typeof(AliasDto))
            {
                activity = new AliasAction()
                {
                    Alias = (AliasDto)activityDto,
                    Id = activityDto.Id
                };
            }
            else if (activityDto.GetType() == typeof(CSharpCodeDto))
            {
                activity = new CSharpCodeAction()
                {
                    CSharpCode = (CSharpCodeDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(WebAutomationCypressDto))
            {
                activity = new WebAutomationCypressAction
                {
                    WebAutomationCypress = (WebAutomationCypressDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(RMTestSuiteDto))
            {
                activity = new RMTestSuiteAction()
                {
                    RMTestSuite = (RMTestSuiteDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(FileComparerDto))
            {
                FileComparerAction activityAux = new FileComparerAction()
                {
                    FileComparer = (FileComparerDto)activityDto,
                    Id = activityDto.Id,
                };

                activity = activityAux;
            }
            else if (activityDto.GetType() == typeof(RestTestDto))
            {
                activity = new RestTestAction()
                {
                    RestTest = (RestTestDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else if (activityDto.GetType() == typeof(WebServicesDto))
            {
                activity = new WebServicesAction()
                {
                    WebServices = (WebServicesDto)activityDto,
                    Id = activityDto.Id,
                };
            }
            else
                throw new NotSupportedException();

            return activity;
        }
    }
}

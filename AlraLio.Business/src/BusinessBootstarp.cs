/*
 * Runs test activity managers on this machine and reports their progress and results back to the
 * caller's service callback. Adding a manager to the sequential queue or the parallel list fires
 * an event that logs it, starts a task for DoWork and records the task and its token source in a
 * shared list. DoWork runs the manager's activities one after another, then takes the manager out
 * of its collection. That removal fires the matching "finished" log. DoWork then sends the results
 * through the callback, or caches them for a three-minute timer that resends them. When nothing is
 * pending or running, the timer also starts the agent's auto-update program if the agent file's
 * version is older than the version the service returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Business.Common;
using AlraLio.Business.Contracts;
using AlraLio.Business.Contracts.Compilation.Input;
using AlraLio.Business.Contracts.Compilation.Output;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Core.Common.Utils;
using AlraLio.Core.Contracts;
using AlraLio.WinForms.Monitors;

namespace AlraLio.Business
{
    /// <summary>
    /// Resolves business engines from the shared MEF container on ObjectBase. Because the factory
    /// is NonShared, each import gets its own factory instance, but the lifetime of each engine
    /// depends on how that engine type is exported.
    /// </summary>
    [Export(typeof(IBusinessEngineFactory))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BusinessEngineFactory : IBusinessEngineFactory
    {
        public T GetBusinessEngine<T>() where T : IBusinessEngine
        {
            return ObjectBase.Container.GetExportedValue<T>();
        }
    }

    [Export(typeof(IMachineServerEngine))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MachineServerEngine : IMachineServerEngine
    {
        /// <summary>
        /// Sequential managers; created lazily by the Activities property, whose first use in the
        /// constructor also hooks the enqueue and dequeue events.
        /// </summary>
        private AlraLioQueue<ActivityManagerData> _activities;
        /// <summary>
        /// Scheduler that every non-parallel manager's task is queued on.
        /// </summary>
        private readonly AlraLioTaskScheduler _alraLioTaskScheduler;
        /// <summary>
        /// Running-task bookkeeping for StopActivity and the idle check; every read and write takes
        /// a lock on this list because DoWork, StopActivity and the timer use it from different
        /// threads.
        /// </summary>
        private readonly List<ActivityManagerInfo> _activityManagerList;
        /// <summary>
        /// Results that could not be delivered by callback or service; only the timer removes
        /// entries, and only after a successful send.
        /// </summary>
        private AlraLioList<TestExecutionInfoData> _pendingTestsResultsList;
        private AlraLioList<ActivityManagerData> _parallelActivities;
        private IClientProxyServiceFactory _serviceFactory;

        public AlraLioQueue<ActivityManagerData> Activities => _activities ?? (_activities = new AlraLioQueue<ActivityManagerData>());
        public AlraLioList<ActivityManagerData> ParallelActivities => _parallelActivities ?? (_parallelActivities = new AlraLioList<ActivityManagerData>());

        [ImportingConstructor]
        public MachineServerEngine(IClientProxyServiceFactory serviceFactory)
        {
            _alraLioTaskScheduler = new AlraLioTaskScheduler();
            _activityManagerList = new List<ActivityManagerInfo>();
            _pendingTestsResultsList = new AlraLioList<TestExecutionInfoData>();
            _serviceFactory = serviceFactory;

            // The handlers are attached before any item can be added, so every enqueue or add
            // starts a task.
            Activities.EnqueueItem += Activities_EnqueueItem;
            Activities.DequeueItem += Activities_DequeueItem;

            ParallelActivities.Adding += ParallelActivities_Adding;
            ParallelActivities.Removing += ParallelActivities_Removing;

            // 3 minutes gives an interval of 180000 ms between retry and update checks.
            _timerMonitor = new AlraLioTimer
            {
                Interval = TimeSpan.FromMinutes(3).TotalMilliseconds
            };

            _timerMonitor.Elapsed += TimerMonitor_Elapsed;
            _timerMonitor.Start();
        }

        private readonly AlraLioTimer _timerMonitor;

        private void TimerMonitor_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping the timer while the handler runs keeps a slow service call from overlapping
            // the next tick; the finally block restarts it even when creating the client throws.
            _timerMonitor.Stop();

            try
            {
                var tfCommonService = _serviceFactory.CreateClient<IAlraLioCommonService>();

                // Iterates over a copy so successful entries can be removed from the list inside
                // the loop. cacheWhenError is false because a failed entry is already in the list
                // and stays there.
                foreach (var pendingResult in _pendingTestsResultsList.ToArray())
                {
                    var success = SendTestResultsToService(tfCommonService, pendingResult, false);

                    if (success)
                        _pendingTestsResultsList.Remove(pendingResult);
                }

                VerifyUpdateAgent(tfCommonService);

                DisposeService(tfCommonService);
            }
            finally
            {
                _timerMonitor.Start();
            }
        }

        /// <summary>
        /// Only checks for an update when the machine is idle: no cached results, no queued or
        /// parallel managers, and no task entries. An update therefore never interrupts running
        /// work.
        /// </summary>
        private void VerifyUpdateAgent(IAlraLioCommonService tfCommonService)
        {
            bool hasManagers;
            lock (_activityManagerList)
                hasManagers = _activityManagerList.Any();

            if (_pendingTestsResultsList.Any() ||
                GetServerActivitiesStatus().Any() ||
                hasManagers)
                return;

            try
            {
                //Verificando se o agente precisa de atualização
                var version = tfCommonService.GetServerAgentVersion();

                // Looks for the console agent first and falls back to the service executable; if
                // neither exists, no update is attempted.
                var agentFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AgentExe);

                if (!File.Exists(agentFile))
                    agentFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AgentService);

                if (!File.Exists(agentFile)) return;

                var versionInfo = FileVersionInfo.GetVersionInfo(agentFile);
                var agentVersion = new Version(versionInfo.FileVersion);
                var serverVersion = new Version(version);

                if (agentVersion >= serverVersion) return;

                var autoupdatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AutoUpdateFolder, AutoUpdateExe);

                if (File.Exists(autoupdatePath))
                    Process.Start(autoupdatePath);
            }
            catch (Exception ex)
            {
                EventViewerWriter.Write(EventLogEntryType.Error, $"Erro ao verificar atualização do Agent {ex.Message}. StackTrace: {ex.StackTrace}");
            }
        }

        private const string AgentExe = "AlraLio.Agent.exe";
        private const string AgentService = "AlraLio.Agent.Service.exe";
        private const string AutoUpdateFolder = "AutoUpdate";
        private const string AutoUpdateExe = "AlraLio.AutoUpdate.exe";

        /// <summary>
        /// Builds a snapshot of every manager, parallel ones first and then the queue, so callers
        /// read copied values rather than the live collections.
        /// </summary>
        public TestServerStatusData[] GetServerActivitiesStatus()
        {
            var activities = new List<ActivityManagerData>(ParallelActivities);
            activities.AddRange(Activities);
            
            var result = activities.Select(x => new TestServerStatusData()
            {
                AccountId = x.AccountId,
                ActivitiesOnQueueCount = x.Activities.Count,
                ActivityManagerId = x.Id,
                ActivityRunningNow = x.ActivityRunningNow,
                ActivityStatus = x.ActivityStatus,
                CurrentActivityPercentage = x.CurrentActivityPercentage,
                ScheduleId = x.ScheduleId,
                StartedAt = x.StartedAt
            }).ToArray();

            return result;
        }

        private void ParallelActivities_Removing(object sender, AlraLioListEventArgs<ActivityManagerData> e)
        {
            FinishingActivity(e.ObjectItem);
        }

        private void ParallelActivities_Adding(object sender, AlraLioListEventArgs<ActivityManagerData> e)
        {
            AddingActivity(e.ObjectItem);
        }

        private void Activities_DequeueItem(object sender, AlraLioQueueEventArgs<ActivityManagerData> e)
        {
            FinishingActivity(e.Item);
        }

        private void Activities_EnqueueItem(object sender, AlraLioQueueEventArgs<ActivityManagerData> e)
        {
            AddingActivity(e.Item);
        }

        /// <summary>
        /// Raised when DoWork's finally block removes a manager from either collection.
        /// </summary>
        private void FinishingActivity(ActivityManagerData activityData)
        {
            WriteActionLog(activityData.Id, "finished");
        }

        /// <summary>
        /// Runs for both collections, so every manager gets its own token source and task as soon
        /// as it is added.
        /// </summary>
        private void AddingActivity(ActivityManagerData activityData)
        {
            WriteActionLog(activityData.Id, "inserted");

            var tokenSource = new CancellationTokenSource();
            var token = tokenSource.Token;

            Task task;

            // Parallel managers start on the factory's current scheduler with the token, so a
            // token that is cancelled before the task starts keeps it from running. Sequential
            // managers go to the shared AlraLioTaskScheduler with CancellationToken.None, so only
            // DoWork's own checks observe cancellation.
            if (activityData.IsParallel)
            {
                task = Task.Factory.StartNew(() => DoWork(activityData, token), token);
            }
            else
            {
                task = Task.Factory.StartNew(() => DoWork(activityData, token), CancellationToken.None, TaskCreationOptions.None, _alraLioTaskScheduler);
            }

            // The continuation disposes the token source after the task ends. Because it takes the
            // same token, a cancellation before then cancels the continuation instead.
            task.ContinueWith(arg => tokenSource.Dispose(), token);

            lock (_activityManagerList)
            {
                _activityManagerList.Add(new ActivityManagerInfo()
                {
                    ActivityId = activityData.Id,
                    Task = task,
                    CancellationTokenSource = tokenSource
                });
            }
        }

        /// <summary>
        /// Executes one manager's activities in queue order and gathers one TestResult per finished
        /// activity. Any exception stops the remaining activities and adds a single Failed result,
        /// while results already gathered are kept. The finally block always removes the manager
        /// and its task entry before reporting, so the idle check and status queries stop seeing
        /// it.
        /// </summary>
        private void DoWork(ActivityManagerData activityManager, CancellationToken cancellationToken)
        {
            WriteActionLog(activityManager.Id, $"iniciada com {activityManager.Activities.Count()} atividades");

            var testResults = new List<TestResult>();

            activityManager.StartedAt = DateTime.Now;

            var currentDirectory = Directory.GetCurrentDirectory();

            // C:
            var rootDirectory = Directory.GetDirectoryRoot(currentDirectory).Replace("\\", "");

            // Expands the placeholder in place on the shared ProductVersion, so
            // "${RootDirectory}\Dev" becomes "C:\Dev" for every activity that receives this object
            // below.
            activityManager.ProductVersion.PathDeveloper = activityManager.ProductVersion.PathDeveloper.Replace("${RootDirectory}", rootDirectory);
            activityManager.ProductVersion.PathTester = activityManager.ProductVersion.PathTester.Replace("${RootDirectory}", rootDirectory);

            try
            {
                // A manager marked Canceled before its task starts ends through the catch block,
                // so it still produces a Failed result and a finish report.
                if (activityManager.ActivityStatus == ActivityStatusEnum.Canceled)
                    throw new OperationCanceledException("Atividade removida pelo usuário.");

                activityManager.ActivityStatus = ActivityStatusEnum.Executing;

                ReportCallback(activityManager, "Atividade " + activityManager.Id + " iniciada.");

                while (activityManager.Activities.Any())
                {

                    // Resets the shared assembly list before each activity, so references gathered
                    // by one activity do not carry into the next.
                    AlraLioActionBase.SharedAssemblies = new List<string>();
                    activityManager.CurrentActivityPercentage = 0;

                    var activity = activityManager.Activities.Dequeue();
                    activityManager.ActivityRunningNow = activity.Id;

                    activity.IsRunningUnderSchedule = activityManager.IsRunningUnderSchedule;
                    activity.IsCodeCoverage = activityManager.IsCodeCoverage;
                    activity.ScheduleId = activityManager.ScheduleId;

                    activity.Product = activityManager.Product;
                    activity.ProductVersion = activityManager.ProductVersion;

                    // Forwards the activity's progress and status events to the manager's callback
                    // under the manager's ActivityId.
                    activity.ActivityCompletion +=
                        (sender, args) =>
                        {
                            PercentageCallback(activityManager, args.PercentageCompleted);
                        };

                    activity.ActivityStatus +=
                        (sender, args) =>
                        {
                            ReportCallback(activityManager, args.ReportInfo);
                        };

                    if (ObjectBase.Container != null)
                        ObjectBase.Container.SatisfyImportsOnce(activity);

                    //Verify if the activity is cancelled before doing work
                    if (cancellationToken.IsCancellationRequested)
                    {
                        ReportCallback(activityManager, "A atividade " + activity.GetType().Name + " foi cancelada.");
                        break;
                    }

                    var resourcesExchangeCollection = new List<IResourceExchange>();
                    var started = DateTime.Now;
                    // StartedAt and FinishedAt are stamped here around the call, overwriting
                    // whatever the activity set.
                    var testResult = activity.DoWork(resourcesExchangeCollection, cancellationToken);

                    testResult.StartedAt = started;
                    testResult.FinishedAt = DateTime.Now;

                    testResults.Add(testResult);
                    ReportCallback(activityManager, "Finalizada execução da atividade " + activity.GetType().Name + ".");
                }
            }
            catch (Exception ex)
            {
                ReportCallback(activityManager, $"Ocorreu um erro na execução da atividade {activityManager.Id}.{Environment.NewLine}{ex.Message}.{ex.InnerException?.Message}");
                EventViewerWriter.Write(EventLogEntryType.Error, "Erro ao executar a atividade {0}. {1}. StackTrace: {2}", activityManager.Id, ex.Message + ex.InnerException?.Message, ex.StackTrace);
                testResults.Add(new TestResult { TestStatus = TestStatusEnum.Failed, Log = ex.Message, StartedAt = DateTime.Now, FinishedAt = DateTime.Now, ActivityId = activityManager.ActivityId });
            }
            finally
            {
                // Parallel managers are removed by Id from the list. Sequential managers are
                // dequeued from the head of the queue. Either removal raises the event that writes
                // the "finished" log.
                if (activityManager.IsParallel)
                {
                    //Linha de código necessária para remover a referência ao activityManager
                    var currentManager = ParallelActivities.First(x => x.Id == activityManager.Id);
                    ParallelActivities.Remove(currentManager);
                }
                else
                {
                    Activities.Dequeue();
                }

                var activityInfo = GetActivityManager(activityManager.Id);
                if (activityInfo != null)
                    lock (_activityManagerList)
                        _activityManagerList.Remove(activityInfo);

                var testExecutionInfo = GetExecutionInfo(activityManager, testResults);

                // If the callback fails after its retries, the results go straight to the service.
                // With cacheWhenError true, a failure there too stores them for the timer to
                // resend.
                var success = ReportFinish(activityManager.ServiceCallback, testExecutionInfo);

                if (!success)
                {
                    var tfCommonService = _serviceFactory.CreateClient<IAlraLioCommonService>();
                    SendTestResultsToService(tfCommonService, testExecutionInfo, true);
                    DisposeService(tfCommonService);
                }
            }
        }

        /// <summary>
        /// Returns true once TestFinished returns without throwing; any exception is logged and
        /// gives false. Pending results are added only when cacheWhenError is true.
        /// </summary>
        private bool SendTestResultsToService(IAlraLioCommonService tfCommonService, TestExecutionInfoData testExecutionInfo, bool cacheWhenError)
        {
            try
            {
                tfCommonService.TestFinished(testExecutionInfo);
                return true;
            }
            catch (Exception ex)
            {
                EventViewerWriter.Write(EventLogEntryType.Error, $"Erro ao enviar log de execução: {ex.Message}. Stack Trace: {ex.StackTrace}");
                if (cacheWhenError)
                    _pendingTestsResultsList.Add(testExecutionInfo);

                return false;
            }
        }

        /// <summary>
        /// Packs the manager's identity and settings with the gathered results. The machine name
        /// identifies which server produced them.
        /// </summary>
        private TestExecutionInfoData GetExecutionInfo(ActivityManagerData activityManager, IEnumerable<TestResult> testsResults)
        {
            var testExecutionInfo = new TestExecutionInfoData()
            {
                IsCodeCoverage = activityManager.IsCodeCoverage,
                ExecutionId = activityManager.Id,
                ExtensionData = activityManager.ExtensionData,
                IsSchedule = activityManager.IsRunningUnderSchedule,
                ProductVersion = activityManager.ProductVersion,
                ScheduleId = activityManager.ScheduleId,
                ServerName = Environment.MachineName,
                StartedAt = activityManager.StartedAt,
                TestsResults = testsResults,
                AccountId = activityManager.AccountId,
                ActivityId = activityManager.ActivityId
            };
            return testExecutionInfo;
        }

        /// <summary>
        /// Reports the activity is finished with the test's results.
        /// </summary>
        /// <param name="retries">The amount of retries to call the ActivityFinished method again if an error ocurrs</param>
        private bool ReportFinish(IMachineServerManagerServiceCallback callBack, TestExecutionInfoData testExecutionInfo, int retries = 5)
        {
            // A null callback counts as success, so nothing falls back to the service in that
            // case.
            try
            {
                callBack?.ActivityFinished(testExecutionInfo);
                return true;
            }
            catch (Exception exception)
            {
                // With the default of 5 retries there are up to six attempts 15 seconds apart,
                // which blocks the worker thread for up to 75 seconds before giving up.
                if (retries > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(15));
                    return ReportFinish(callBack, testExecutionInfo, retries: retries - 1);
                }

                var messageException = exception.Message;
                if (exception.InnerException != null && !string.IsNullOrWhiteSpace(exception.InnerException.Message))
                {
                    messageException += " - Inner Exception Message: " + exception.InnerException.Message;
                }

                EventViewerWriter.Write(EventLogEntryType.Error, "Erro ao reportar finalização da atividade. {0}. {1}", messageException, exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Progress reports are best effort: a failing callback is logged and never interrupts the
        /// activity.
        /// </summary>
        private void ReportCallback(ActivityManagerData activityManager, string report)
        {
            try
            {
                activityManager.ServiceCallback?.ActivityReport(report, activityManager.ActivityId);
            }
            catch (Exception e)
            {
                EventViewerWriter.Write(EventLogEntryType.Error, "Erro ao reportar informações da atividade. {0}. StackTrace: {1}", e.Message, e.StackTrace);
            }
        }

        private void PercentageCallback(ActivityManagerData activityManager, float percentage)
        {
            try
            {
                // The percentage is stored before the callback, so GetServerActivitiesStatus
                // reflects it even if the callback throws.
                activityManager.CurrentActivityPercentage = percentage;
                activityManager.ServiceCallback?.ActivityPercentageCompleted(percentage, activityManager.ActivityId);
            }
            catch (Exception e)
            {
                EventViewerWriter.Write(EventLogEntryType.Error, "Erro ao reportar status da atividade. {0}. {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Cancela a atividade com o id informado, se a atividade não existir não será realizado nenhuma ação.
        /// </summary>
        /// <param name="activityId">O id da atividade em execução.</param>
        public bool StopActivity(string activityId)
        {
            try
            {
                var activityInfo = GetActivityManager(activityId);

                if (activityInfo != null)
                {
                    // Cancels only a task still running; the entry is removed either way, so a
                    // later call with the same id finds nothing and returns false.
                    if (!activityInfo.Task.IsCompleted)
                        activityInfo.CancellationTokenSource.Cancel();

                    lock (_activityManagerList)
                        _activityManagerList.Remove(activityInfo);
                    ChangeActivityStatus(activityInfo.ActivityId, ActivityStatusEnum.Removed);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                EventViewerWriter.Write(EventLogEntryType.Error, "Erro ao parar atividade {0}. {1}. StackTrace: {2}", activityId, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Returns the first entry with the id, or null; DoWork and StopActivity both use the null
        /// case to skip removal.
        /// </summary>
        private ActivityManagerInfo GetActivityManager(string activityId)
        {
            lock (_activityManagerList)
                return _activityManagerList.FirstOrDefault(a => a.ActivityId == activityId);
        }

        private void WriteActionLog(string id, string action)
        {
            // hh is the 12-hour hour, so a time of 14:05 is written as 02:05.
            EventViewerWriter.Write(EventLogEntryType.Information,
                "Activity Id: " + id + " " + action + " at: " + DateTime.Now.ToString("dd-MM-yyyy hh:mm"));
        }

        /// <summary>
        /// Links an activity id to its task and token source so StopActivity can cancel it and
        /// DoWork can drop the entry when finished.
        /// </summary>
        public class ActivityManagerInfo
        {
            public string ActivityId { get; set; }
            public Task Task { get; set; }
            public CancellationTokenSource CancellationTokenSource { get; set; }
        }

        /// <summary>
        /// Looks only in the sequential queue, compares ids with Equals, and throws
        /// NotFoundException when no queued manager matches.
        /// </summary>
        public bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus)
        {
            var activity = Activities.FirstOrDefault(a => a.Id.Equals(activityId));

            if (activity == null)
                throw new NotFoundException("A atividade informada não foi encontrada");

            activity.ActivityStatus = actitivyStatus;
            return true;
        }

        /// <summary>
        /// Client proxies are disposed through IDisposable; any exception from the cast or the
        /// Dispose is ignored.
        /// </summary>
        private void DisposeService(IAlraLioCommonService alraLioCommonService)
        {
            try
            {
                ((IDisposable)alraLioCommonService).Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call uses a new CompilationService, so attempts share no compiler state held by
        /// this engine.
        /// </summary>
        public CompilationAttemptOutput CSharpCodeCompillationAttempt(CompilationAttemptInput input)
        {
            var compileService = new CompilationService();
            return compileService.TryCompile(input);
        }
    }
}

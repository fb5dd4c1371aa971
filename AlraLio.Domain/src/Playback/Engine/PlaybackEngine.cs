/*
 * Runs a stored execution request and keeps its status up to date. The id overload loads the
 * request, registers a cancellation source for it with a shared manager keyed by request id, and
 * passes control to the request overload. That overload turns the stored server name, environment,
 * serialized activity and parameters into an execution plan. The plan runs inside a
 * PlaybackLogContext, which creates the remote playback log and streams progress to it. The
 * request is saved as Running before the plan starts and as Done after the log context has been
 * disposed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Playback.Services;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Servers;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Playback.Engine
{
    public class PlaybackEngine : IPlaybackEngine
    {
        private readonly IRepository<ExecutionRequest> _requests;
        private readonly IPlaybackApi _api;
        private readonly IActivitySerializer _activitySerializer;
        private readonly IActivityExecutor _executor;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICancellationTokenSourceManager _cancellationTokenSourceManager;

        public PlaybackEngine(
            IRepository<ExecutionRequest> requests,
            IPlaybackApi api,
            IActivitySerializer activitySerializer,
            IActivityExecutor executor,
            IUnitOfWork unitOfWork,
            ICancellationTokenSourceManager cancellationTokenSourceManager)
        {
            _requests = requests ?? throw new ArgumentNullException(nameof(requests));
            _api = api ?? throw new ArgumentNullException(nameof(api));
            _activitySerializer = activitySerializer ?? throw new ArgumentNullException(nameof(activitySerializer));
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
            _cancellationTokenSourceManager = cancellationTokenSourceManager ??
                                              throw new ArgumentNullException(nameof(cancellationTokenSourceManager));
        }

        public async Task ExecuteAsync(long id)
        {
            // A missing id ends here with EntityNotFoundException, before any cancellation source
            // is registered.
            var request = await _requests.FindAsync(id);

            if (request == null)
                throw new EntityNotFoundException("Requisição não encontrada");

            // Only this source's token reaches the plan, so any cancellation of the run has to go
            // through the source registered below under request.Id.
            var cts = new CancellationTokenSource();

            _cancellationTokenSourceManager.AddCancellationTokenSource(request.Id, cts);

            // Removed however the run ends, also when it throws, so the job's retry can register it again.
            try
            {
                await ExecuteAsync(request, cts.Token);
            }
            finally
            {
                _cancellationTokenSourceManager.RemoveCancellationTokenSource(request.Id);
            }
        }

        public async Task ExecuteAsync(ExecutionRequest req, CancellationToken cancellationToken = default)
        {
            var server = new ServerInput(req.ServerName);
            var environment = new EnvironmentSettingsInput(req.Environment);
            var activity = ActivitySerializer.Deserialize(req.ActivitySerial);
            // Parameters are converted pair by pair into ParameterValue. A null Parameters
            // dictionary makes Select throw before any playback log is created.
            var executionPlan = _executor.PrepareActivity(
                activity: activity,
                environment: environment,
                server: server,
                cancellationToken,
                parameters: req.Parameters.Select(x => new ParameterValue(x.Key, x.Value)));

            using (new PlaybackLogContext(
                api: _api,
                activityContext: executionPlan.Context,
                activitySerializer: _activitySerializer,
                executionRequestId: req.Id))
            {
                // This save happens inside the using block, after the context's constructor has
                // created the playback log, so the request is marked Running only once its log
                // exists.
                req.Status = ExecutionRequestStatus.Running;
                _unitOfWork.SaveChanges();

                // Leaving the block disposes the log context, which flushes its pending updates
                // before Done is stored below.
                await executionPlan.ExecuteAsync();
            }

            // If ExecuteAsync throws, status stays Running, since these steps are skipped.
            req.Status = ExecutionRequestStatus.Done;
            _unitOfWork.SaveChanges();
        }
    }
}

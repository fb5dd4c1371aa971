/*
 * Maps playback onto background jobs. Enqueue schedules the playback engine for a request and
 * saves the job id on the request. Dequeue uses that id to cancel the run and remove the job.
 */
using System;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;

namespace AlraLio.Agent.Core.Playback.Services
{
    public class AgentPlaybackManager : IPlaybackManager
    {
        private readonly IBackgroundJobManager _jobs;
        private readonly ICancellationTokenSourceManager _cancellationTokenSourceManager;

        public AgentPlaybackManager(IBackgroundJobManager jobs, ICancellationTokenSourceManager cancellationTokenSourceManager)
        {
            _jobs = jobs ?? throw new ArgumentNullException(nameof(jobs));
            _cancellationTokenSourceManager = cancellationTokenSourceManager ?? throw new ArgumentNullException(nameof(cancellationTokenSourceManager));
        }

        public void Dequeue(ExecutionRequest req)
        {
            // A request that was never enqueued has no job id, so nothing is cancelled or deleted.
            if (!string.IsNullOrEmpty(req.BackgroundJobId))
            {
                var tokenSource = _cancellationTokenSourceManager.GetCancellationTokenSource(req.Id);
                // The source is null when no run has registered one for this request id.
                tokenSource?.Cancel();
                _jobs.DeleteJobById(req.BackgroundJobId);
            }
        }

        public void Enqueue(ExecutionRequest req)
        {
            req.BackgroundJobId = _jobs.Enqueue<IPlaybackEngine>(job => job.ExecuteAsync(req.Id));
        }
    }
}

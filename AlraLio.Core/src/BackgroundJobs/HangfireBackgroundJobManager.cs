/*
 * Implements the job manager on Hangfire. One-off jobs go through the background job client and
 * recurring ones through the recurring job manager. The job ids Hangfire returns are handed back
 * to callers so they can chain continuations or delete the jobs later.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Hangfire;
using Hangfire.States;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.BackgroundJobs
{
    public class HangfireBackgroundJobManager : IBackgroundJobManager
    {
        private readonly IBackgroundJobClient _client;
        private readonly IRecurringJobManager _recurringJobManager;

        public HangfireBackgroundJobManager(
            IBackgroundJobClient client,
            IRecurringJobManager recurrentJobManager)
        {
            // Both collaborators are required up front, so a missing registration fails at
            // construction rather than at the first enqueue.
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _recurringJobManager = recurrentJobManager ?? throw new ArgumentNullException(nameof(recurrentJobManager));
        }

        /// <summary>
        /// Enfileira este job para ser feito o mais rápido possível na fila onde está definida
        /// a action, com o parentId, cria uma dependencia.
        /// Ou seja, o job será feito após o termino com sucesso da execução da action indicada em parentId.
        /// </summary>
        public string Enqueue<T>(Expression<Func<T, Task>> action, string parentId = null)
        {
            // A parent id turns the call into a continuation that runs only after the parent job
            // succeeds.
            if (parentId != null)
                return _client.ContinueJobWith(parentId, action, nextState: null, options: JobContinuationOptions.OnlyOnSucceededState);

            return _client.Enqueue(action);
        }

        public string Enqueue<T>(Expression<Action<T>> action, string parentId = null)
        {
            // Unlike the Task overload, no continuation options are passed here, so Hangfire's
            // default applies.
            if (parentId != null)
                return _client.ContinueJobWith(parentId, action);

            return _client.Enqueue(action);
        }

        /// <summary>
        /// Returns Hangfire's result of moving the job to the deleted state.
        /// </summary>
        public bool DeleteJobById(string jobId) => _client.Delete(jobId);

        public string Schedule<T>(Expression<Action<T>> action, DateTime when) =>
            _client.Schedule(action, when);

        public void AddOrUpdateRecurringJob<T>(string recurringJobId, Expression<Action<T>> action, string cronExpression, TimeZoneInfo timeZone)
        {
            _recurringJobManager.AddOrUpdate(recurringJobId, action, cronExpression, timeZone);
        }

        public void DeleteRecurringJobById(string recurrentJobId)
        {
            // An id with no recurring job is ignored rather than raising an error.
            _recurringJobManager.RemoveIfExists(recurrentJobId);
        }
    }

    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddBackgroundJobsModule(this IServiceCollection services)
        {
            // Singleton lifetime gives one manager, and so one pair of Hangfire clients, for the
            // whole container.
            services.AddSingleton<IBackgroundJobManager, HangfireBackgroundJobManager>();
            return services;
        }
    }

}

/*
 * Holds one prepared run of an activity. The constructor builds the context with an empty resource
 * list, the given parameters and a cancellation token. ExecuteAsync runs it on the thread pool
 * through an IActivityExecutor resolved from a fresh service scope.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Activities.Context;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;
using AlraLio.Engine.Activities.Servers;

namespace AlraLio.Engine.Activities.Services
{
    public class ExecutionPlan<T> : IExecutionPlan<T>
        where T : IActivity
    {
        private readonly IServiceProvider _services;

        public IActivityContext<T> Context { get; private set; }

        IActivityContext IExecutionPlan.Context => Context;

        public ExecutionPlan(IServiceProvider services, T activity, IEnvironmentSettings environment, IServer server, CancellationToken cancellationToken = default(CancellationToken), IEnumerable<ParameterValue> parameters = null)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));

            if (parameters == null)
            {
                parameters = new List<ParameterValue>();
            }

            // Without a caller token, a source that cancels after one day bounds the run. The
            // source is not kept, so only its timer can cancel that token.
            if (cancellationToken == default(CancellationToken))
            {
                var source = new CancellationTokenSource(TimeSpan.FromDays(1));
                cancellationToken = source.Token;
            }

            Context = new ActivityContext<T>(activity, environment, server, cancellationToken, new List<IResource>(), parameters);
        }

        public Task ExecuteAsync()
        {
            // Passing the token to Task.Run means a token already cancelled before start yields a
            // cancelled task. The inner check catches cancellation between scheduling and start.
            return Task.Run(() =>
            {
                Context.CancellationToken.ThrowIfCancellationRequested();

                // The scope is disposed once Execute returns, which releases the scoped engine it
                // resolved.
                using (var scope = _services.CreateScope())
                {
                    var executor = scope.ServiceProvider.GetRequiredService<IActivityExecutor>();
                    executor.Execute(Context);
                }

            }, Context.CancellationToken);
        }
    }
}

/*
 * Runs activities through the engine registered for each activity's concrete type. On first use, a
 * static table maps each activity type to the AlraLio class implementing IActivityEngine for it.
 * Execute resolves that engine from the service provider, runs it, and records the outcome on the
 * context's status. Prepare builds an ExecutionPlan that later runs in a new scope.
 * ExecuteActivity and PrepareActivity use reflection to call the generic methods with the object's
 * runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Activities.Context;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Servers;

namespace AlraLio.Engine.Activities.Services
{
    public class ActivityExecutor : IActivityExecutor
    {
        private readonly IServiceProvider _services;

        // The scan runs once per process, on first use, over loaded assemblies whose name starts
        // with "AlraLio"; assemblies loaded later are not seen. Static, as the executor is scoped.
        private static readonly Lazy<IDictionary<Type, Type>> _engines = new Lazy<IDictionary<Type, Type>>(() =>
            {
                var types = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(x => x.FullName.StartsWith("AlraLio"))
                    .SelectMany(x => x.GetTypes())
                    .Where(t => t.GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IActivityEngine<>)))
                    .ToList();

                var extracted = new Dictionary<Type, Type>();

                foreach (var type in types)
                {
                    // The first matching interface decides the activity type. A second engine for
                    // the same activity type makes Add throw ArgumentException, and Lazy then
                    // rethrows that exception on every later access.
                    var activityType = type.GetInterfaces().First(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IActivityEngine<>)).GetGenericArguments()[0];
                    extracted.Add(activityType, type);
                }

                return extracted;
            });

        public ActivityExecutor(IServiceProvider services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public void Execute<T>(IActivityContext<T> context)
            where T : IActivity
        {
            // The engine is resolved outside the try, so a missing engine throws to the caller
            // instead of marking the status failed.
            var engine = GetEngine<T>(_services);
            try
            {
                engine.Execute(context);

                // Engines may set their own final state; this default completion applies only when
                // they did not. SetCompleted(string) adds a stage at TotalSteps, so Progress reads
                // 1.
                if (!context.Status.IsCompleted && !context.Status.IsFailed)
                {
                    context.Status.SetCompleted("Atividade executada com sucesso");
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is recorded as a failure stage and is not rethrown.
                context.Status.SetFailed("Execução cancelada pelo usuário");
            }
            catch (Exception ex)
            {
                // Any other exception's message becomes the message of the failure stage.
                context.Status.SetFailed(ex.Message);
            }
        }

        public void ExecuteActivity(IActivityContext context)
        {
            // Closes the generic Execute over the activity's runtime type so the matching engine
            // is looked up. The context must be an IActivityContext of that exact type, and
            // exceptions thrown inside arrive wrapped in TargetInvocationException.
            var method = GetType().GetMethods().First(x => x.Name == "Execute" && x.IsGenericMethod).MakeGenericMethod(context.ActivityObject.GetType());
            method.Invoke(this, new[] { context });
        }

        private IActivityEngine<T> GetEngine<T>(IServiceProvider services)
            where T : IActivity
        {
            if (!_engines.Value.ContainsKey(typeof(T)))
            {
                throw new InvalidOperationException("Atividade não pode ser executada pois sua engine não esta disponível");
            }

            var activityEngineType = _engines.Value[typeof(T)];
            // GetRequiredService throws if the container has no registration for the engine type
            // the scan found.
            return services.GetRequiredService(activityEngineType) as IActivityEngine<T>;
        }

        public IExecutionPlan<T> Prepare<T>(T activity, IEnvironmentSettings environment, IServer server, System.Threading.CancellationToken cancellationToken = default, IEnumerable<ParameterValue> parameters = null)
            where T : IActivity
        {
            return new ExecutionPlan<T>(_services, activity, environment, server, cancellationToken, parameters);
        }

        public IExecutionPlan PrepareActivity(IActivity activity, IEnvironmentSettings environment, IServer server, System.Threading.CancellationToken cancellationToken = default, IEnumerable<ParameterValue> parameters = null)
        {
            var type = activity.GetType();

            // Lookup by name alone works only while Prepare has a single overload; a second
            // overload makes GetMethod throw AmbiguousMatchException.
            var method = GetType()
                .GetMethod("Prepare")
                .MakeGenericMethod(type);

            var plan = method.Invoke(this, new object[] { activity, environment, server, cancellationToken, parameters });
            return plan as IExecutionPlan;
        }
    }
}

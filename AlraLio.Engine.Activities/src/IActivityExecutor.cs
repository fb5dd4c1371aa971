using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Servers;

namespace AlraLio.Engine.Activities
{
    /// <summary>
    /// Prepare builds a plan without running it; Execute runs an already built context.
    /// </summary>
    public interface IActivityExecutor
    {
        /// <summary>
        /// Untyped variant for when the activity type is known only at runtime.
        /// </summary>
        IExecutionPlan PrepareActivity(IActivity activity,
            IEnvironmentSettings environment,
            IServer server,
            CancellationToken cancellationToken = default,
            IEnumerable<ParameterValue> parameters = null);

        IExecutionPlan<T> Prepare<T>(T activity,
            IEnvironmentSettings environment,
            IServer server,
            CancellationToken cancellationToken = default,
            IEnumerable<ParameterValue> parameters = null)
            where T : IActivity;

        void ExecuteActivity(IActivityContext context);

        void Execute<T>(IActivityContext<T> context)
            where T : IActivity;
    }


    /// <summary>
    /// A prepared run whose context can be inspected before ExecuteAsync starts.
    /// </summary>
    public interface IExecutionPlan
    {
        IActivityContext Context { get; }

        Task ExecuteAsync();
    }

    public interface IExecutionPlan<T>
        : IExecutionPlan
        where T : IActivity
    {
        /// <summary>
        /// Hides the base Context with the typed one.
        /// </summary>
        new IActivityContext<T> Context { get; }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;
using AlraLio.Engine.Activities.Servers;
using AlraLio.Engine.Activities.Status;

namespace AlraLio.Engine.Activities
{
    /// <summary>
    /// Runtime scope of one activity; contexts form a tree through Parent, Children and Root.
    /// </summary>
    public interface IActivityContext
    {
        /// <summary>
        /// Raised when CreateChild adds a nested context, letting observers follow the tree.
        /// </summary>
        event EventHandler<IActivityContext> ChildCreated;

        Guid Id { get; }
        IActivity ActivityObject { get; }
        CancellationToken CancellationToken { get; }


        IResourceCollection Resources { get; }
        IParameterCollection Parameters { get; }
        IEnvironmentSettings Environment { get; }
        IServer Server { get; }
        IActivityStatus Status { get; }
        /// <summary>
        /// Results here roll up over Children when counted or enumerated.
        /// </summary>
        IActivityTestResultCollection Tests { get; }


        bool IsRoot { get; }
        bool HasParent { get; }

        IActivityContext Root { get; }
        IActivityContext Parent { get; }

        ICollection<IActivityContext> Children { get; }

        /// <summary>
        /// Optional resources and parameters seed the child; null means none are given.
        /// </summary>
        IActivityContext<TChild> CreateChild<TChild>(TChild activity,
            IEnumerable<IResource> resources = null,
            IEnumerable<ParameterValue> parameters = null)
            where TChild : IActivity;
        /// <summary>
        /// Returns the value with environment variables applied.
        /// </summary>
        string SetEnviromentVariables(string value);
    }


    /// <summary>
    /// Typed view giving access to the concrete activity.
    /// </summary>
    public interface IActivityContext<T>
        : IActivityContext
        where T : IActivity
    {
        T Activity { get; }
    }
}

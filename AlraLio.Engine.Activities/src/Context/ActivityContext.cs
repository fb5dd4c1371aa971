/*
 * Execution context for one activity run, bundling environment, server, cancellation token,
 * resources, parameters, status and test results, and linking contexts into a tree. A new context
 * is its own Root and Parent. CreateChild makes a context that shares the environment, server and
 * token, repoints its Parent and Root, lists it in Children and raises ChildCreated. The
 * collections receive this context, and ParameterCollection uses it to reach parent values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;
using AlraLio.Engine.Activities.Servers;
using AlraLio.Engine.Activities.Status;

namespace AlraLio.Engine.Activities.Context
{
    public class ActivityContext<T> : IActivityContext<T>
       where T : IActivity
    {
        public T Activity { get; private set; }
        public IActivity ActivityObject => Activity;

        public Guid Id { get; private set; } = Guid.NewGuid();
        public CancellationToken CancellationToken { get; private set; }
       
        public IResourceCollection Resources { get; private set; }
        public IParameterCollection Parameters { get; private set; }
        public IEnvironmentSettings Environment { get; private set; }
        public IServer Server { get; private set; }
        public ICollection<IActivityContext> Children { get; private set; } = new List<IActivityContext>();
        public IActivityContext Root { get; set; }
        public IActivityContext Parent { get; set; }        
        public IActivityStatus Status { get; private set; } = new ActivityStatus();
        public bool IsRoot => Id == Root.Id;
        /// <summary>
        /// False only while Parent still points to this context, as it does after construction; a
        /// context made by CreateChild has this true.
        /// </summary>
        public bool HasParent => Id != Parent.Id;
        public IActivityTestResultCollection Tests { get; private set; }

        public ActivityContext(T activity, IEnvironmentSettings environment, IServer server, 
            CancellationToken cancellationToken = default(CancellationToken),
            IEnumerable<IResource> resources = default,
            IEnumerable<ParameterValue> parameters = default)
        {
            if (resources == null)
                resources = new List<IResource>();

            if (parameters == null)
                parameters = new List<ParameterValue>();

            Activity = activity;
            CancellationToken = cancellationToken;            
            Environment = environment ?? throw new ArgumentNullException(nameof(environment));

            // CreateChild passes the same environment, so a child finds the key already present
            // and the first version written stays in place.
            if (!Environment.Custom.ContainsKey(EnvironmentSettingsInput.VERSION_PARAMETER_KEY))
                Environment.Custom.Add(EnvironmentSettingsInput.VERSION_PARAMETER_KEY, activity.Version);

            Server = server ?? throw new ArgumentNullException(nameof(server));
            Resources = new ResourceCollection(this, resources);
            Parameters = new ParameterCollection(this, parameters);            
            Tests = new ActivityTestResultCollection(this);
            Root = this;
            Parent = this;
        }

        public event EventHandler<IActivityContext> ChildCreated;

        public IActivityContext<TChildActivity> CreateChild<TChildActivity>(TChildActivity activity, 
            IEnumerable<IResource> resources = default, 
            IEnumerable<ParameterValue> parameters = default)
            where TChildActivity : IActivity
        {               
            // Null resources means the child inherits all of this context's resources; null
            // parameters become an empty local list in the constructor.
            if (resources == null)
                resources = Resources.All;
            
            // The initializer runs after the constructor, overriding the self-references the
            // constructor set.
            var child = new ActivityContext<TChildActivity>(activity, Environment, Server, CancellationToken, resources, parameters)
            {
                Parent = this,
                Root = Root
            };
            Children.Add(child);

            ChildCreated?.Invoke(this, child);
            return child;
        }

        public string SetEnviromentVariables(string value)
        {
            // Null, empty or whitespace input is returned unchanged.
            if (string.IsNullOrWhiteSpace(value))
                return value;
            var result = (string)value.Clone();
            // Each Custom key is matched as "{key}"; with version set to 2, "v{version}" becomes
            // "v2". Only Custom is read, so other settings are not substituted.
            foreach (var env in Environment.Custom)
            {
                var sKey = "{" + env.Key + "}";
                if (result.Contains(sKey))
                    result = result.Replace(sKey, env.Value);
            }
            return result;
        }                
    }
}

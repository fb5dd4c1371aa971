/*
 * Keeps the child activity contexts made while a graph project runs, with one
 * GraphProjectNodeContext per executed node, appended to Nodes in creation order. CreateChild
 * builds each child from the node's activity, from the resources already provided by the nodes it
 * consumes from, and from its parsed JSON parameters. It then appends the child so that later
 * nodes can draw on its resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class GraphProjectActivityContext
    {
        #region Properties

        public GraphProjectActivity Project => ActivityContext.Activity;

        public IActivityContext<GraphProjectActivity> ActivityContext { get; set; }

        public ICollection<GraphProjectNodeContext> Nodes { get; set; } = new List<GraphProjectNodeContext>();

        #endregion

        #region Constructors

        /// <summary>
        /// Cria um novo contexto de projeto a partir de um contexto de atividade.
        /// </summary>
        public GraphProjectActivityContext(IActivityContext<GraphProjectActivity> activityContext)
        {
            ActivityContext = activityContext ?? throw new ArgumentNullException(nameof(activityContext));
        }

        #endregion

        #region Methods

        public GraphProjectNodeContext CreateChild(GraphProjectNode node)
        {
            var activity = node.Activity;
            var type = node.Activity.GetType();

            // The parent's CreateChild is generic, so it is found by reflection and closed over
            // the runtime activity type. The resources list stays null when the node consumes
            // nothing.
            var method = ActivityContext.GetType().GetMethod("CreateChild").MakeGenericMethod(type);

            List<IResource> resources = null;
            if (!node.ConsumeResources.IsNullOrEmpty())
            {
                resources = new List<IResource>();
                foreach (var item in node.ConsumeResources)
                {
                    // A provider that has not run yet has no entry and adds nothing. If it ran
                    // more than once, its first entry is used.
                    var providerNode = Nodes.FirstOrDefault(x => x.Node.Uid == item.ProviderNodeUid);
                    if (providerNode != null)
                    {
                        resources.AddRange(providerNode.ActivityContext.Resources.Providing.ToList());
                    }
                }
            }

            var parsedParameters = new List<ParameterValue>();
            if (!string.IsNullOrEmpty(node.ActivityParametersJson))
            {
                parsedParameters = parsedParameters.Union(JsonParameters.Parse(node.ActivityParametersJson)).ToList();
            }

            var child = method.Invoke(ActivityContext, new object[] { activity, resources, parsedParameters });

            var result = new GraphProjectNodeContext(node, child as IActivityContext);

            Nodes.Add(result);
            return result;
        }

        #endregion
    }
}

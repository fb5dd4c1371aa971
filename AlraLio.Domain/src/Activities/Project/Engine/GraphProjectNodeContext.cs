/*
 * Pairs a graph project node with the activity context created to run it, and refuses null for
 * either. Activity reads the activity object from that context and is null when that object is not
 * an Activity.
 */
using System;

using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class GraphProjectNodeContext
    {
        #region Properties

        public Activity Activity => ActivityContext.ActivityObject as Activity;

        public GraphProjectNode Node { get; set; }

        public IActivityContext ActivityContext { get; set; }

        #endregion

        #region Constructors

        public GraphProjectNodeContext(GraphProjectNode node, IActivityContext activityContext)
        {
            Node = node ?? throw new ArgumentNullException(nameof(node));
            ActivityContext = activityContext ?? throw new ArgumentNullException(nameof(activityContext));
        }

        #endregion
    }
}

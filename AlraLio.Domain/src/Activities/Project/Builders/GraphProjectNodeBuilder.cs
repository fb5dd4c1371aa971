/*
 * Sets the fields of one graph project node: the activity it runs, the JSON strings for its
 * activity and UI parameters, and its IgnoreResult flag. The project and Uid come from the shared
 * base builder.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public class GraphProjectNodeBuilder : GraphProjectRelatedEntityBuilder<GraphProjectNode, GraphProjectNodeBuilder>
    {
        public GraphProjectNodeBuilder(IEntityBuilderServices<GraphProjectNode> services) : base(services)
        {
        }

        /// <summary>
        /// Sets the navigation and derives ActivityId from activity.Id so the two agree;
        /// WithActivityId alone changes only the id.
        /// </summary>
        public GraphProjectNodeBuilder WithActivity(Activity activity)
        {
            Instance.Activity = activity;
            return WithActivityId(activity.Id);
        }
        public GraphProjectNodeBuilder WithActivityId(long id)
        {
            Instance.ActivityId = id;
            return this;
        }

        public GraphProjectNodeBuilder WithActivityParametersJson(string json)
        {
            Instance.ActivityParametersJson = json;
            return this;
        }

        public GraphProjectNodeBuilder WithIgnoreResult(bool ignoreResult)
        {
            Instance.IgnoreResult = ignoreResult;
            return this;
        }

        public GraphProjectNodeBuilder WithUiParametersJson(string uiParametersJson)
        {
            Instance.UiParametersJson = uiParametersJson;
            return this;
        }
    }
}

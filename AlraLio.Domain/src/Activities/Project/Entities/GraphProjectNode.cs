/*
 * A node of a project graph that wraps one activity. Through ConsumeResources, the node receives
 * the resources provided by each ProviderNodeUid node when its context is created.
 * ActivityParametersJson, when not empty, is parsed into the child's parameters. IgnoreResult
 * keeps the node out of the project's final status and test result.
 */
using Newtonsoft.Json;

using System.Collections;
using System.Collections.Generic;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Contracts;

namespace AlraLio.Domain.Activities.Project.Entities
{
    public class GraphProjectNode : GraphProjectRelatedEntity, IActivityRelated<Activity>
    {
        #region Constants

        public const bool DEFAULT_IGNORERESULT = false;

        #endregion

        #region Properties

        public long ActivityId { get; set; }

        public virtual Activity Activity { get; set; }

        public string ActivityParametersJson { get; set; }

        public bool IgnoreResult { get; set; }

        public string UiParametersJson { get; set; }

        public virtual ICollection<GraphProjectResource> ConsumeResources { get; set; }

        public virtual ICollection<GraphProjectResource> ProvideResources { get; set; }

        public virtual ICollection<GraphProjectEdge> TargetEdges { get; set; }

        public virtual ICollection<GraphProjectEdge> SourceEdges { get; set; }

        #endregion
    }
}

/*
 * Node in a test plan graph that wraps one activity. It lists its outgoing edges, the nodes it
 * uses resources from, and the resource strings it needs and offers.
 */
using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    public class TestProjectNode
    {
        public int Id { get; set; }

        public string NeedsResources { get; set; }
        public string OffersResources { get; set; }

        /// <summary>
        /// TestPlanId is nullable, so a node can exist without a test plan id.
        /// </summary>
        public int? TestPlanId { get; set; }
        public int ActivityEntityBaseId { get; set; }

        public virtual ActivityEntityBase ActivityEntityBase { get; set; }

        public virtual NodeProperty NodeProperty { get; set; }

        public virtual ICollection<TestProjectNode> UsedResources { get; set; }

        public virtual ICollection<TestProjectEdge> TestProjectEdges { get; set; }

        /// <summary>
        /// Starts both collections as empty lists, so callers can add edges and used resources
        /// without a null check.
        /// </summary>
        public TestProjectNode()
        {
            TestProjectEdges = new List<TestProjectEdge>();
            UsedResources = new List<TestProjectNode>();
        }
    }
}

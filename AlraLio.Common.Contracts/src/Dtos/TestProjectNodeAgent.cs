/*
 * Node of a test-project graph that wraps an activity, its NodeProperty settings, the nodes listed
 * in UsedResources, and the edges whose Target leads to further nodes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// IsReference makes a node reached by several paths serialize once, which lets cyclic graphs
    /// round-trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class TestProjectNodeAgent
    {
        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public ActivityEntityBaseDto ActivityEntityBase { get; set; }

        [DataMember(Order = 3)]
        public NodePropertyAgent NodeProperty { get; set; }

        [DataMember(Order = 3)]
        public List<TestProjectNodeAgent> UsedResources { get; set; }

        [DataMember(Order = 3)]
        public List<TestProjectEdgeAgent> TestProjectEdges { get; set; }

        /// <summary>
        /// A new node gets a NodeProperty and empty lists, so callers can add to them without null
        /// checks.
        /// </summary>
        public TestProjectNodeAgent()
        {
            NodeProperty = new NodePropertyAgent();
            UsedResources = new List<TestProjectNodeAgent>();
            TestProjectEdges = new List<TestProjectEdgeAgent>();
        }
    }
}

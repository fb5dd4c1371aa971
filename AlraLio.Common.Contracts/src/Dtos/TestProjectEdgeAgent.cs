/*
 * Links a test-project node to a Target node and carries a TestStatusEnum Condition, optional C#
 * code and an IsCyclic mark.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// IsReference makes each instance serialize once and be referenced by id afterward; TargetId
    /// and Target are serialized separately, and nothing here keeps them in step.
    /// </summary>
    [DataContract(IsReference = true)]
    public class TestProjectEdgeAgent
    {
        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public TestStatusEnum Condition { get; set; }

        [DataMember(Order = 3)]
        public EdgePropertyAgent EdgeProperty { get; set; }

        [DataMember(Order = 3)]
        public int TargetId { get; set; }

        [DataMember(Order = 3)]
        public TestProjectNodeAgent Target { get; set; }

        [DataMember(Order = 3)]
        public bool IsCyclic { get; set; }
    }
}

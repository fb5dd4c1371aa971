/*
 * Directed link from one node to a Target node. Condition holds the test status flags under which
 * the link applies, and an optional EdgeProperty carries C# code.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class TestProjectEdge
    {
        public int Id { get; set; }

        public TestStatusEnum Condition { get; set; }

        public virtual EdgeProperty EdgeProperty { get; set; }

        public int TestProjectNodeId { get; set; }

        public virtual TestProjectNode TestProjectNode { get; set; }

        public int TargetId { get; set; }

        public virtual TestProjectNode Target { get; set; }

        /// <summary>
        /// True only when Condition equals exactly Success, Failed and Warning together. For
        /// example, Success combined with Failed alone gives false.
        /// </summary>
        public bool IsAllCondition()
        {
            return Condition == (TestStatusEnum.Success | TestStatusEnum.Failed | TestStatusEnum.Warning);
        }
    }
}

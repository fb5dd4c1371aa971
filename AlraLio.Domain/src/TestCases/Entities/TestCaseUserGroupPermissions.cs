/*
 * Permission row linking a user group to one test case; EntityId reports TestCaseId.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.TestCases.Entities
{
    public class TestCaseUserGroupPermissions
        : EntityUserGroupPermissions
    {
        public TestCaseUserGroupPermissions()
        {

        }

        /// <summary>
        /// The builder uses this constructor to give new rows a generated id.
        /// </summary>
        internal TestCaseUserGroupPermissions(long id)
            : base(id)
        {

        }

        public long TestCaseId { get; set; }

        public virtual TestCase TestCase { get; set; }

        public override long EntityId => TestCaseId;
    }
}

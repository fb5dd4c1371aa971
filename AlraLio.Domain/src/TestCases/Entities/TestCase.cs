/*
 * Holds a test case's text fields, criticality, optional activity header (as id and navigation),
 * its steps and its per-user-group permission rows; the IHasUserGroupPermissions interface exposes
 * those rows.
 */
using System.Collections.Generic;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.TestCases.ValueObjects;

namespace AlraLio.Domain.TestCases.Entities
{
    public class TestCase : Entity, IHasUserGroupPermissions<
        TestCaseUserGroupPermissions>
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public Criticality Criticality { get; set; }

        /// <summary>
        /// A null value means the test case has no activity header; the builder sets this together
        /// with ActivityHeader.
        /// </summary>
        public long? ActivityHeaderId { get; set; }

        public ActivityHeader ActivityHeader { get; set; }

        public virtual ICollection<TestCaseStep> Steps { get; set; }

        public string PreConditions { get; set; }

        public string Result { get; set; }

        public virtual ICollection<TestCaseUserGroupPermissions> UserGroupPermissions { get; set; }
    }
}

/*
 * One step of a test case, linked by TestCaseId; the builder sets Order from zero upward.
 */
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.TestCases.Entities
{
    public class TestCaseStep : Entity
    {
        public long TestCaseId { get; set; }

        public TestCase TestCase { get; set; }

        public int Order { get; set; }

        public string Description { get; set; }
    }
}

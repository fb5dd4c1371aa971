/*
 * Maps the test case attached to a project node's activity header into a transfer object, copying
 * its fields and converting each step.
 */
using System.Linq;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Dtos.TestCases;

namespace AlraLio.Domain.Export.Project.Mappers
{
    /// <summary>
    /// Builds TestCase DTOs from graph project nodes.
    /// </summary>
    public class TestCaseMapper : ITestCaseMapper
    {
        public TestCaseDto BuildTestCase(GraphProjectNode representative)
        {
            var testCase = representative.Project.ActivityHeader.TestCase;
            // A project without a test case yields null rather than an empty DTO.
            if (testCase == null)
            {
                return null;
            }

            // ActivityHeaderId must be set, since Value throws InvalidOperationException on a null
            // id. Criticality is cast by its numeric value. Steps stays null when the source has
            // no step collection, and every step takes the parent test case's Id.
            return new TestCaseDto
            {
                ActivityHeaderId = testCase.ActivityHeaderId.Value,
                Name = testCase.Name,
                Description = testCase.Description,
                Criticality = (CriticalityDto)testCase.Criticality,
                PreConditions = testCase.PreConditions,
                Result = testCase.Result,
                Steps = testCase.Steps?.Select(s => new TestCaseStepDto
                {
                    Description = s.Description,
                    Order = s.Order,
                    TestCaseId = testCase.Id
                }).ToList()
            };
        }
    }
}

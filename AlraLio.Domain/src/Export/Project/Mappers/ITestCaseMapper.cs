/*
 * Builds a test case DTO from one representative graph project node.
 */
using AlraLio.Dtos.TestCases;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface ITestCaseMapper
    {
        TestCaseDto BuildTestCase(GraphProjectNode representative);
    }
}

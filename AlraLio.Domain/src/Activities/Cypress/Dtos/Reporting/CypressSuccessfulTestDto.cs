/*
 * Identifies one passing test by file, suite title and test title.
 */
namespace AlraLio.Domain.Activities.Cypress.Dtos.Reporting
{
    public class CypressSuccessfulTestDto
    {
        public string FileName { get; set; }
        public string SuiteTitle { get; set; }
        public string TestTitle { get; set; }
    }
}

/*
 * Describes one failed test by its location plus a category, summary, hint and the original error
 * message kept alongside.
 */
namespace AlraLio.Domain.Activities.Cypress.Dtos.Reporting
{
    public class CypressTranslatedFailureDto
    {
        public string FileName { get; set; }
        public string SuiteTitle { get; set; }
        public string TestTitle { get; set; }
        public string Category { get; set; }
        public string Summary { get; set; }
        public string Hint { get; set; }
        public string OriginalMessage { get; set; }
    }
}

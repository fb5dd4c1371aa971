/*
 * Turns raw Cypress test error text, and preparation process output, into translated failure
 * messages.
 */
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressErrorTranslator
    {
        CypressTranslatedFailureDto Translate(string suiteTitle, string testTitle, string rawErrorMessage);
        string TranslatePreparationError(string standardOutput, string standardError);
    }
}

/*
 * Reads the mochawesome report for a working directory and walks its results and nested suites
 * depth-first. Each test goes to translated failures or to passed entries, and each entry is
 * tagged with the nearest file name found. Failures pass through the error translator. Tests whose
 * state is neither failed nor exactly "passed" are left out. A missing report, or one without
 * results, gives an empty result with no failures rather than an error.
 */
using System.Collections.Generic;
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressReportProcessor : ICypressReportProcessor
{
    private readonly ICypressReportReader _reportReader;
    private readonly ICypressErrorTranslator _errorTranslator;

    public CypressReportProcessor(ICypressReportReader reportReader, ICypressErrorTranslator errorTranslator)
    {
        _reportReader = reportReader ?? throw new System.ArgumentNullException(nameof(reportReader));
        _errorTranslator = errorTranslator ?? throw new System.ArgumentNullException(nameof(errorTranslator));
    }

    public CypressReportProcessingResultDto Process(string workingDirectory)
    {
        var failures = new List<CypressTranslatedFailureDto>();
        var successes = new List<CypressSuccessfulTestDto>();

        MochawesomeReportDto report = _reportReader.Read(workingDirectory);
        // The reader returns null when the file is missing. The result then has HasFailures false
        // and SuccessCount 0, which looks the same as an empty run.
        if (report?.Results == null)
            return BuildResult(failures, successes);

        // Top-level tests use the result title as their suite title. The result's FullFile becomes
        // the default file name for everything beneath it.
        foreach (var result in report.Results)
        {
            if (result == null)
                continue;

            // Testes diretamente no result (sem suíte)
            if (result.Tests != null)
                ProcessTests(result.Title, result.FullFile, result.Tests, failures, successes);

            // Suítes aninhadas
            if (result.Suites != null)
                CollectResultsFromSuites(result.Suites, result.FullFile, failures, successes);
        }

        return BuildResult(failures, successes);
    }

    /// <summary>
    /// Recursion depth follows the suite nesting in the report. Each level passes down the file
    /// name it settled on.
    /// </summary>
    private void CollectResultsFromSuites(IEnumerable<MochawesomeSuiteDto> suites, string parentFileName, List<CypressTranslatedFailureDto> failures, List<CypressSuccessfulTestDto> successes)
    {
        foreach (var suite in suites)
        {
            if (suite == null)
                continue;

            // A suite without its own FullFile inherits its parent's, and its child suites inherit
            // whichever name was chosen here. For example, result "a.cy.js" with a suite whose
            // FullFile is empty, and that suite's child, are all tagged "a.cy.js".
            var fileName = !string.IsNullOrEmpty(suite.FullFile) ? suite.FullFile : parentFileName;

            // Testes diretamente na suíte
            if (suite.Tests != null)
                ProcessTests(suite.Title, fileName, suite.Tests, failures, successes);

            // Recursão para suítes filhas
            if (suite.Suites != null && suite.Suites.Count > 0)
                CollectResultsFromSuites(suite.Suites, fileName, failures, successes);
        }
    }

    private void ProcessTests(string suiteTitle, string fileName, IEnumerable<MochawesomeTestDto> tests, List<CypressTranslatedFailureDto> failures, List<CypressSuccessfulTestDto> successes)
    {
        foreach (var test in tests)
        {
            if (test == null)
                continue;

            // IsFailed is checked first. A failed test whose Err or message is null gets null from
            // the translator and is dropped, so it counts neither as a failure nor as a success.
            if (test.IsFailed)
            {
                var translated = _errorTranslator.Translate(
                    suiteTitle,
                    test.Title,
                    test.Err?.Message);

                if (translated != null)
                {
                    // FileName is set here because the translator only receives the titles and the
                    // message.
                    translated.FileName = fileName;
                    failures.Add(translated);
                }
            }
            else if (test.State == "passed")
            {
                // Only the exact lowercase state "passed" reaches this point; any other state adds
                // nothing.
                successes.Add(new CypressSuccessfulTestDto
                {
                    FileName = fileName,
                    SuiteTitle = suiteTitle,
                    TestTitle = test.Title
                });
            }
        }
    }

    /// <summary>
    /// HasFailures is derived only from the failures that were collected, so dropped failures do
    /// not set it.
    /// </summary>
    private CypressReportProcessingResultDto BuildResult(List<CypressTranslatedFailureDto> failures, List<CypressSuccessfulTestDto> successes)
    {
        return new CypressReportProcessingResultDto
        {
            HasFailures = failures.Count > 0,
            SuccessCount = successes.Count,
            Failures = failures,
            Successes = successes
        };
    }
}

/*
 * Reads a Mochawesome report from a working directory.
 */
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressReportReader
    {
        MochawesomeReportDto Read(string workingDirectory);
    }
}

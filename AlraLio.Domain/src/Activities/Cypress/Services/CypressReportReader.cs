/*
 * Finds the merged mochawesome JSON at tat_temp_reports/mochawesome.json under the working
 * directory through the file-system abstraction. It deserializes the file with Newtonsoft.Json and
 * returns null when the file does not exist.
 */
using System.IO;
using Newtonsoft.Json;
using AlraLio.Abstractions.IO;
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressReportReader : ICypressReportReader
{
    public const string REPORT_DIRECTORY = "tat_temp_reports";
    public const string REPORT_FILE_NAME = "mochawesome.json";

    private readonly IFileSystem _fileSystem;

    public CypressReportReader(IFileSystem fileSystem)
    {
        _fileSystem = fileSystem ?? throw new System.ArgumentNullException(nameof(fileSystem));
    }

    public MochawesomeReportDto Read(string workingDirectory)
    {
        var outputPath = Path.Combine(workingDirectory, REPORT_DIRECTORY, REPORT_FILE_NAME);
        
        if (!_fileSystem.FileExists(outputPath))
            return null;

        var json = _fileSystem.ReadAllText(outputPath);
        // Invalid JSON makes JsonConvert throw rather than return null.
        return JsonConvert.DeserializeObject<MochawesomeReportDto>(json);
    }
}

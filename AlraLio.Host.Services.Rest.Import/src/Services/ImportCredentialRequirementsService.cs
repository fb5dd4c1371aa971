/*
 * Works out which credentials an import will need before it runs. Activities from every exported
 * project, including nested sub-projects, are flattened into one list and passed to each
 * registered analyzer. Each analyzer yields one requirement entry with its type, label and whether
 * the credential is needed. The result has exactly one entry per analyzer, in the order the
 * analyzers are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class ImportCredentialRequirementsService : IImportCredentialRequirementsService
    {
        private readonly IEnumerable<IImportCredentialRequirementAnalyzer> _analyzers;

        public ImportCredentialRequirementsService(IEnumerable<IImportCredentialRequirementAnalyzer> analyzers)
        {
            _analyzers = analyzers ?? throw new System.ArgumentNullException(nameof(analyzers));
        }

        public ImportCredentialRequirementsResultDto Analyze(IEnumerable<ExportResultDto> exports)
        {
            // Materialized once so that every analyzer reads the same list instead of re-running
            // the lazy recursive walk.
            var allActivities = FlattenActivities(exports).ToList();

            var requirements = _analyzers
                .Select(analyzer => new CredentialRequirementDto
                {
                    CredentialType = analyzer.CredentialType,
                    Label = analyzer.Label,
                    IsRequired = analyzer.IsRequired(allActivities)
                })
                .ToList();

            return new ImportCredentialRequirementsResultDto { Requirements = requirements };
        }

        /// <summary>
        /// Exports without an exported project are skipped; the exports sequence itself must not be
        /// null.
        /// </summary>
        private static IEnumerable<ActivityDto> FlattenActivities(IEnumerable<ExportResultDto> exports)
        {
            foreach (var export in exports)
            {
                if (export.ExportedProject == null) { continue; }

                foreach (var a in FlattenProjectActivities(export.ExportedProject))
                {
                    yield return a;
                }
            }
        }

        /// <summary>
        /// Yields the project's own activities first, then each sub-project's activities
        /// depth-first, and treats null lists as empty; for example, a project with activity A and
        /// a sub-project holding B yields A, then B.
        /// </summary>
        private static IEnumerable<ActivityDto> FlattenProjectActivities(ExportProjectOutput project)
        {
            if (project.Activities != null)
            {
                foreach (var a in project.Activities)
                {
                    yield return a;
                }
            }

            if (project.SubProjects != null)
            {
                foreach (var sub in project.SubProjects)
                {
                    foreach (var a in FlattenProjectActivities(sub))
                    {
                        yield return a;
                    }
                }
            }
        }
    }
}

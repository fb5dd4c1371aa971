/*
 * Writes a chosen database credential id onto every relational-database activity of an exported
 * project and, recursively, of all its sub-projects; nothing changes when the import input carries
 * no database credential id.
 */
using System.Linq;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Inputs;

namespace AlraLio.Host.Services.Rest.Import.Services.Appliers
{
    public class DatabaseCredentialApplier : IImportCredentialApplier
    {
        public void Apply(ExportProjectOutput project, ImportGraphProjectInput input)
        {
            if (!input.DatabaseCredentialId.HasValue)
                return;

            ApplyRecursively(project, input.DatabaseCredentialId.Value);
        }

        /// <summary>
        /// Depth-first walk in which null activity or sub-project lists are skipped; any credential
        /// id already set on an activity is overwritten.
        /// </summary>
        private static void ApplyRecursively(ExportProjectOutput project, long credentialId)
        {
            if (project.Activities != null)
            {
                foreach (var activity in project.Activities.Where(a => a is RdbActivityDto).Cast<RdbActivityDto>())
                {
                    activity.DatabaseCredentialId = credentialId;
                }
            }

            if (project.SubProjects != null)
            {
                foreach (var sub in project.SubProjects)
                    ApplyRecursively(sub, credentialId);
            }
        }
    }
}

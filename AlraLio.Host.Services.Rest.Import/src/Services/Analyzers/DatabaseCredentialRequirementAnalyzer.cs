/*
 * Decides whether an import needs a database credential by checking its relational-database
 * activities for any that cannot use a context connection; activities of other types are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services.Analyzers
{
    public class DatabaseCredentialRequirementAnalyzer : IImportCredentialRequirementAnalyzer
    {
        public string CredentialType => "database";
        public string Label => "Credencial do Banco de Dados";

        public bool IsRequired(IEnumerable<ActivityDto> activities) =>
            activities.OfType<RdbActivityDto>().Any(RequiresCredential);

        /// <summary>
        /// Script activities need one unless they use the context connection, and compare
        /// activities need one unless they use the context; restore activities always need one, and
        /// any other Rdb activity type never does.
        /// </summary>
        private static bool RequiresCredential(RdbActivityDto activity)
        {
            return activity switch
            {
                RdbScriptActivityDto s => !s.UseContextConnection,
                RdbCompareActivityDto c => !c.UseContext,
                RdbRestoreActivityDto => true,
                _ => false
            };
        }
    }
}

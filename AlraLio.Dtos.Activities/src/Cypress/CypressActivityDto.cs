/*
 * Describes a Cypress run through its parameters, environment pairs, repository source, optional
 * credential id and local path.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Cypress
{
    public class CypressActivityDto : ActivityDto
    {
        /// <summary>
        /// Both start non-null and empty; RepositorySource defaults to Git, its zero value.
        /// </summary>
        public CypressParametersDto Parameters { get; set; } = new CypressParametersDto();
        public ICollection<CypressEnvironmentParamDto> EnvironmentParams { get; set; } = new List<CypressEnvironmentParamDto>();
        public RepositorySourceDto RepositorySource { get; set; }

        public long? GitRepositoryCredentialId { get; set; }

        public string LocalPath { get; set; }
    }
}

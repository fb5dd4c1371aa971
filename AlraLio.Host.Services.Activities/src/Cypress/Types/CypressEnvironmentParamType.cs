/*
 * Outputs one environment parameter. Key is non-null by default, while the true argument makes
 * Value nullable.
 */
using GraphQL.Types;

using AlraLio.Domain.Activities.Cypress.ValueObjects;

namespace AlraLio.Host.Services.Activities.Cypress.Types
{
    internal class CypressEnvironmentParamType : ObjectGraphType<CypressEnvironmentParam>
    {
        public CypressEnvironmentParamType()
        {
            Field(x => x.Key);
            Field(x => x.Value, true);
        }
    }
}

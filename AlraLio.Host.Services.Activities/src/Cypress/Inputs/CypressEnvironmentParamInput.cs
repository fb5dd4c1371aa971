/*
 * GraphQL input for one Cypress environment parameter as a key/value pair. Key is required and
 * Value is declared nullable.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Cypress;

namespace AlraLio.Host.Services.Activities.Cypress.Inputs
{
    internal class CypressEnvironmentParamInput : InputObjectGraphType<CypressEnvironmentParamDto>
    {
        public CypressEnvironmentParamInput()
        {
            this.Field(x => x.Key);
            this.Field(x => x.Value, true);
        }
    }
}

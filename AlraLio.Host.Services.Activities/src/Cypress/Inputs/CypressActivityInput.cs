/*
 * Declares the GraphQL input fields that bind to CypressActivityDto, which the Cypress mutation
 * reads from its "data" argument.
 */
using GraphQL.Types;

using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Cypress.Inputs
{
    internal class CypressActivityInput : ActivityInput<CypressActivityDto>
    {
        public CypressActivityInput()
        {
            Field<EnumerationGraphType<RepositorySourceDto>>("RepositorySource");
            Field<StringGraphType>()
                .Name("LocalPath");

            Field<IdGraphType>("GitRepositoryCredentialId");
            // Parameters is the only required field here, which lets the mutation read
            // Parameters.Headed and Parameters.Browser directly.
            Field<NonNullGraphType<CypressParametersInput>>("Parameters");
            Field<ListGraphType<CypressEnvironmentParamInput>>("EnvironmentParams");
        }
    }
}

/*
 * GraphQL input for Cypress run parameters: Headed comes from the DTO property, Browser is an
 * enumeration built from WebBrowserDto, and SpecFiles is a list of strings, all named after DTO
 * properties.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Cypress;

namespace AlraLio.Host.Services.Activities.Cypress.Inputs
{
    internal class CypressParametersInput : InputObjectGraphType<CypressParametersDto>
    {
        public CypressParametersInput()
        {
            Field(x => x.Headed);

            Field<EnumerationGraphType<WebBrowserDto>>()
                .Name(nameof(CypressParametersDto.Browser));

            Field<ListGraphType<StringGraphType>>()
                .Name(nameof(CypressParametersDto.SpecFiles));
        }
    }
}

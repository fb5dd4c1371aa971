using GraphQL.Types;

using AlraLio.Domain.Activities.Cypress.ValueObjects;
using AlraLio.Dtos.Activities.Cypress;

namespace AlraLio.Host.Services.Activities.Cypress.Types
{
    internal class CypressParametersType : ObjectGraphType<CypressParameters>
    {
        public CypressParametersType()
        {
            Field(x => x.Headed);
            // Browser is exposed through the WebBrowserDto enumeration, which must keep member
            // values matching the domain value.
            Field<EnumerationGraphType<WebBrowserDto>>()
                .Name("Browser")
                .Resolve(x => (WebBrowserDto)x.Source.Browser);
            Field<ListGraphType<StringGraphType>>()
                .Name("SpecFiles")
                .Resolve(x => x.Source.SpecFiles);
        }
    }
}

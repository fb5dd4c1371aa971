/*
 * Input type for one SOAP request. Message is non-null, and Endpoint and the credential fields may
 * be omitted. Timeout defaults to 30 when no value is given, while ExpectedResponseStatusCode and
 * Description have no default.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Soap;

namespace AlraLio.Host.Services.Activities.Soap.Inputs
{
    class SoapRequestInput : InputObjectGraphType<SoapRequestDto>
    {
        public SoapRequestInput()
        {
            Field(x => x.Endpoint, true);
            Field<NonNullGraphType<SoapMessageInput>>("Message");
            Field<IntGraphType>().Name("Timeout").DefaultValue(30);
            Field(x => x.Username, nullable: true);
            Field(x => x.Password, nullable: true);
            Field(x => x.Domain, nullable: true);
            Field(x => x.Wsdl, nullable: true);
            Field<IntGraphType>("ExpectedResponseStatusCode", description: "Http Status Code esperado no retorno da requisição. (não obrigatório)");
            Field<StringGraphType>("Description");
        }
    }
}

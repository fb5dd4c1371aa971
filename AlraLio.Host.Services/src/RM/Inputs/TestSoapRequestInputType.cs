/*
 * GraphQL input for TestSoapRequestDto: ServerName and Endpoint are required, Message nests
 * SoapMessageInputType and must be present, and Username and Password may be omitted.
 */
using GraphQL.Types;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Inputs
{
    internal class TestSoapRequestInputType : InputObjectGraphType<TestSoapRequestDto>
    {
        public TestSoapRequestInputType()
        {
            Field<string>(x => x.ServerName);
            Field<string>(x => x.Endpoint);
            Field<NonNullGraphType<SoapMessageInputType>>("Message");
            Field<string>(x => x.Username, true);  // nullable
            Field<string>(x => x.Password, true);  // nullable
        }
    }
}

/*
 * Exposes SoapRequestTestResult to GraphQL: StatusCode as a non-null integer, and Document, the
 * returned XML, as a string that may be null.
 */
using GraphQL.Types;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Types
{
    internal class RmSoapTestResultType : ObjectGraphType<SoapRequestTestResult>
    {
        public RmSoapTestResultType()
        {
            Field<int>(x => x.StatusCode)
                .Description("Código de status HTTP da resposta");
                
            Field<string>(x => x.Document, nullable: true)
                .Description("Documento XML retornado na resposta");
        }
    }
}

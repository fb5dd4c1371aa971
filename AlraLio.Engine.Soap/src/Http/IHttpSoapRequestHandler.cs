/*
 * Contract for sending SOAP input and getting the HTTP-specific response.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.Soap.Http
{
    public interface IHttpSoapRequestHandler
    {
        Task<IHttpSoapResponseResource> ExecuteAsync(ISoapRequestInput input);
    }
}

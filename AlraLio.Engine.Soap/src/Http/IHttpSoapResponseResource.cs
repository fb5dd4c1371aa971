/*
 * Extends the SOAP response with the HTTP status code and success flag.
 */
namespace AlraLio.Engine.Soap.Http
{
    public interface IHttpSoapResponseResource :
        ISoapResponseResource
    {
        int StatusCode { get; }
        bool IsSuccessStatusCode { get; }
    }
}

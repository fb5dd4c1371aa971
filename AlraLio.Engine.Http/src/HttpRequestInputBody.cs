/*
 * Request payload: text content sent with its media type.
 */
namespace AlraLio.Engine.Http
{
    public class HttpRequestInputBody : IHttpRequestInputBody
    {
        public string MediaType { get; set; }
        public string Content { get; set; }
    }
}

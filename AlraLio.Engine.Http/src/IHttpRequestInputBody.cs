/*
 * Contract for a request body: media type plus text content.
 */
namespace AlraLio.Engine.Http
{
    public interface IHttpRequestInputBody
    {
        string MediaType { get; set; }
        string Content { get; set; }
    }
}

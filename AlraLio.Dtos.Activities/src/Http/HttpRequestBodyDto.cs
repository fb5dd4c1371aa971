/*
 * Request body as a media type string and a content string.
 */
namespace AlraLio.Dtos.Activities.Http
{
    public class HttpRequestBodyDto
    {
        public string MediaType { get; set; }
        public string Content { get; set; }
    }
}

/*
 * Lists the HTTP verbs callers can request, numbered from one.
 */
namespace AlraLio.Engine.Http
{
    public enum HttpMethod
    {
        Get = 1,
        Post = 2,
        Put = 3,
        Delete = 4,
        Head = 5,
        Patch = 6,
        Options = 7
    }
}

/*
 * Request methods numbered from one; zero, the default, has no name.
 */
namespace AlraLio.Dtos.Activities.Http
{
    public enum HttpRequestMethodDto
    {
        Get = 1,
        Post = 2,
        Put = 3,
        Delete = 4,
        Head = 5,
        Patch = 6,
        Options = 7,
    }
}

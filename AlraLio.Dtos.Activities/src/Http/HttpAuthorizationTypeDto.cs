/*
 * Authorization kinds; None is zero, so it is the default.
 */
namespace AlraLio.Dtos.Activities.Http
{
    public enum HttpAuthorizationTypeDto
    {
        None = 0,
        BasicAuthentication = 1
    }
}

/*
 * Create is zero, so an unset mode defaults to Create.
 */
namespace AlraLio.Dtos.IO
{
    public enum ImportEnvironmentMode
    {
        Create = 0,
        Existing = 1,
    }
}

/*
 * Produces Ids; EntityBuilder calls Next once for each new entity.
 */
namespace AlraLio.Core.Domain.Identity 
{
    public interface IIdentityGen
    {
        long Next();
    }
}

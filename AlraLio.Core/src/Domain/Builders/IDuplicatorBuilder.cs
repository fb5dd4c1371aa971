/*
 * Returns a builder for making a duplicate of the given instance.
 */
namespace AlraLio.Core.Domain.Builders 
{
    public interface IDuplicatorBuilder<T> 
    {
        IBuilder<T> Duplicate(T toClone);
    }
}

/*
 * Returns a builder primed from an existing instance in order to clone it.
 */
namespace AlraLio.Core.Domain.Builders 
{
    public interface ICloneBuilder<T> 
    {
        IBuilder<T> Clone(T toClone);
    }
}

/*
 * Defines a generic builder contract whose Build method returns a product.
 */
namespace AlraLio.Core.Common.Builders
{
    public interface IBuilder<out T>
    {
        T Build();
    }
}

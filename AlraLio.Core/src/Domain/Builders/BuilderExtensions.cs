/*
 * Builds through the untyped interface and casts; a wrong T throws InvalidCastException.
 */
namespace AlraLio.Core.Domain.Builders
{
    public static class BuilderExtensions
    {
        public static T Build<T>(this IBuilder builder) => (T)builder.Build();
    }
}

/*
 * Builder.Build passes its validation collection and instance here and merges the result.
 */
namespace AlraLio.Core.Domain.Validation
{
    public interface IValidationRunner
    {
        ValidationResult Validate<T>(ValidationCollection<T> collection, T instance);
    }
}

/*
 * A single validation rule, answering either as a bool or as a detailed ValidationResult.
 */
namespace AlraLio.Core.Domain.Validation 
{
    public interface IValidation<T>
    {
        bool IsValid(T instance);
        ValidationResult Validate(T instance);
    }
}

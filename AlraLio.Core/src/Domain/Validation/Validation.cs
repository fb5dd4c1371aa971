/*
 * Base for validations: subclasses supply Validate, and IsValid reads the result's flag.
 */
namespace AlraLio.Core.Domain.Validation
{
    public abstract class Validation<T> : IValidation<T>
    {
        public abstract ValidationResult Validate(T instance);

        public virtual bool IsValid(T instance) {
            return Validate(instance).IsValid;
        }
    }
}

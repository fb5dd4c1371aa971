/*
 * Checks an instance against its DataAnnotations attributes and turns each failure into an invalid
 * ValidationItem carrying the attribute's error message.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace AlraLio.Core.Domain.Validation
{
    public class DataAnnotationsValidation<T> : Validation<T>
    {
        public override ValidationResult Validate(T instance) {
            var validationResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            ValidationContext context = new ValidationContext(instance, null, null);
            // Passing true for validateAllProperties checks every attribute on the properties, not
            // just Required ones.
            var isValid = Validator.TryValidateObject(instance, context, validationResults, true);

            if (!isValid) {
                var validationItems = new List<ValidationItem>();

                foreach (var validationResult in validationResults) {
                    // Uses the first member name only; a result with no member names maps to an
                    // empty name.
                    validationItems.Add(new ValidationItem(validationResult.MemberNames.FirstOrDefault() ?? string.Empty, false, validationResult.ErrorMessage));
                }

                return new ValidationResult(validationItems);
            }

            // A valid object yields a result with no items, whose IsValid is true.
            return new ValidationResult();
        }
    }
}

/*
 * Checks a test case's PreConditions: it must not be blank, and it may be at most 1024 characters
 * long. Both results are always reported as separate items.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases.Validations
{
    public class TestCasePreConditionsValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var notWhiteSpaceValidation = new ValidationItem(
                nameof(TestCase.PreConditions),
                TestCasePreConditionsIsNotNullOrWhiteSpace(instance),
                "Deve ser informado uma pré condição do caso de teste válido"
                );

            // A text of 1025 characters fails only this item. A string of spaces within the limit
            // fails only the blank check.
            var lengthValidation = new ValidationItem(
                nameof(TestCase.PreConditions),
                TestCasePreConditionsLengthIsLessOrEqualThan1024(instance),
                "Deve ser informado uma pré condição com no máximo 1024 caracteres"
                );

            return new ValidationResult(
                notWhiteSpaceValidation,
                lengthValidation
                );
        }

        private static bool TestCasePreConditionsLengthIsLessOrEqualThan1024(TestCase instance)
            => instance.PreConditions?.Length <= 1024;

        private static bool TestCasePreConditionsIsNotNullOrWhiteSpace(TestCase instance)
            => !string.IsNullOrWhiteSpace(instance.PreConditions);
    }
}

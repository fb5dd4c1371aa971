/*
 * Checks a test case's Description in two ways: it must not be blank, and it may be at most 512
 * characters long. Both items are always returned, so one input can fail both checks at once.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases.Validations
{
    public class TestCaseDescriptionValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var notWhiteSpaceValidation = new ValidationItem(
                nameof(TestCase.Description),
                TestCaseDescriptionIsNotNullOrWhiteSpace(instance),
                "Deve ser informado uma descrição do caso de teste válido"
                );

            // A null Description fails both items. A 513-character text fails only the length
            // item, and a 512-character text passes it.
            var lengthValidation = new ValidationItem(
                nameof(TestCase.Description),
                TestCaseDescriptionLengthIsLessOrEqualThan512(instance),
                "Deve ser informado uma descrição com no máximo 512 caracteres"
                );

            return new ValidationResult(
                notWhiteSpaceValidation,
                lengthValidation
                );
        }

        private static bool TestCaseDescriptionLengthIsLessOrEqualThan512(TestCase instance)
            => instance.Description?.Length <= 512;

        private static bool TestCaseDescriptionIsNotNullOrWhiteSpace(TestCase instance)
            => !string.IsNullOrWhiteSpace(instance.Description);
    }
}

/*
 * Checks a test case's Result text: it must not be blank, and it may be at most 1024 characters
 * long. The two checks are reported independently.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases.Validations
{
    public class TestCaseResultValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var notWhiteSpaceValidation = new ValidationItem(
                nameof(TestCase.Result),
                TestCaseResultIsNotNullOrWhiteSpace(instance),
                "Deve ser informado um resultado do caso de teste válido"
                );

            // Both items are always returned. For example, an empty string passes the length check
            // but fails the blank check.
            var lengthValidation = new ValidationItem(
                nameof(TestCase.Result),
                TestCaseResultLengthIsLessOrEqualThan1024(instance),
                "Deve ser informado um resultado com no máximo 1024 caracteres"
                );

            return new ValidationResult(
                notWhiteSpaceValidation,
                lengthValidation
                );
        }

        private static bool TestCaseResultLengthIsLessOrEqualThan1024(TestCase instance)
            => instance.Result?.Length <= 1024;

        private static bool TestCaseResultIsNotNullOrWhiteSpace(TestCase instance)
            => !string.IsNullOrWhiteSpace(instance.Result);
    }
}

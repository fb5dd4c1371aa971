/*
 * Checks a test case's Name: it must not be blank, and it may be at most 256 characters long. The
 * two checks are reported as separate items.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases.Validations
{
    public class TestCaseNameValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var notWhiteSpaceValidation = new ValidationItem(
                nameof(TestCase.Name),
                TestCaseNameIsNotNullOrWhiteSpace(instance),
                "Deve ser informado um nome do caso de teste válido"
                );

            // Both items are built for every input. For example, a null Name fails both, while a
            // Name of 300 letters fails only this one.
            var lengthValidation = new ValidationItem(
                nameof(TestCase.Name),
                TestCaseNameLengthIsLessOrEqualThan256(instance),
                "Deve ser informado um nome com no máximo 256 caracteres"
                );

            return new ValidationResult(
                notWhiteSpaceValidation,
                lengthValidation
                );
        }

        private static bool TestCaseNameLengthIsLessOrEqualThan256(TestCase instance)
            => instance.Name?.Length <= 256;

        private static bool TestCaseNameIsNotNullOrWhiteSpace(TestCase instance)
            => !string.IsNullOrWhiteSpace(instance.Name);
    }
}

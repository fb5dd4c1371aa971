/*
 * Validates a test case's steps. The case must have at least one step, and every step gets three
 * items: its Order must be unique among the steps, its description must not be blank, and the
 * description may be at most 1024 characters long. All items are merged into one ValidationResult.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;
using System.Linq;

namespace AlraLio.Domain.TestCases.Validations
{
    public class TestCaseStepsValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var testCaseValidation = new ValidationItem(
                nameof(TestCase.Steps),
                !instance.Steps.IsNullOrEmpty(),
                "O caso de teste deve possuir ao menos um passo."
                );

            // When Steps is null, the three per-step lists stay null and are replaced by empty
            // sequences below, so only the first item is reported.
            var uniqueStepValidation = instance.Steps?.Select(x => ValidateOrder(instance, x)).ToList();

            var nameValidation = instance.Steps?.Select(x => ValidateDescription(x)).ToList();

            var nameLengthValidation = instance.Steps?.Select(x => ValidateDescriptionLength(x)).ToList();

            // The items are grouped by kind, not by step. All order items come first, then all
            // blank-description items, then all length items.
            return new ValidationResult(
                new[] { testCaseValidation }
                .Concat(uniqueStepValidation ?? Enumerable.Empty<ValidationItem>())
                .Concat(nameValidation ?? Enumerable.Empty<ValidationItem>())
                .Concat(nameLengthValidation ?? Enumerable.Empty<ValidationItem>())
                );
        }

        private ValidationItem ValidateDescriptionLength(TestCaseStep step)
        {
            return new ValidationItem(
                nameof(TestCaseStep.Description),
                step.Description?.Length <= 1024,
                "A descrição do caso de teste é obrigatória"
                );
        }

        private ValidationItem ValidateOrder(TestCase instance, TestCaseStep step)
        {
            // Counts how many steps share this step's Order, so each step rescans the whole list.
            // With orders 1, 2, 2 the items come out true, false, false, which means every
            // duplicated step fails.
            int count = instance.Steps.Count(x => x.Order == step.Order);

            return new ValidationItem(
                nameof(TestCase.Steps),
                count == 1,
                "O caso de teste não pode ter dois passos na mesma posição"
                );
        }

        private ValidationItem ValidateDescription(TestCaseStep step)
        {
            return new ValidationItem(
                nameof(TestCaseStep.Description),
                !string.IsNullOrWhiteSpace(step.Description),
                "A descrição do caso de teste é obrigatória"
                );
        }
    }
}

/*
 * Rejects a C# activity whose Script is null, or whose source text contains the literal
 * "Debugger.Break()".
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.CSharpCode.Entities;

namespace AlraLio.Domain.Activities.CSharpCode.Validations
{
    public class CSharpCodeCannotHaveDebuggerBreakValidation : Validation<CSharpCodeActivity>
    {
        /// <summary>
        /// The match is a plain, case-sensitive substring search.
        /// "System.Diagnostics.Debugger.Break()" is rejected, while "Debugger.Break ()", with a
        /// space, is not.
        /// </summary>
        public const string DEBUGGER_BREAK_CODE = "Debugger.Break()";
        public override bool IsValid(CSharpCodeActivity instance)
        {
            return Validate(instance).IsValid;
        }

        public override ValidationResult Validate(CSharpCodeActivity instance)
        {
            // When Script or Source is null, the ?? false makes the second item pass, so a null
            // script fails only the first item.
            return new ValidationResult(new[] {
                new ValidationItem(nameof(instance.Script), instance.Script != null, "Código C# não pode ser nulo."),
                new ValidationItem(nameof(instance.Script.Source), !(instance.Script?.Source?.Contains(DEBUGGER_BREAK_CODE) ?? false), $"Código C# não pode conter a instrução 'Debugger.Break'.")
            });
        }
    }
}

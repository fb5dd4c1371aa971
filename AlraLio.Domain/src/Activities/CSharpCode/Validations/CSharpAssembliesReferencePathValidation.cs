/*
 * Checks a script's assembly reference list with two items: every full name is at most 128
 * characters, and every path is valid as either a Windows or a Unix path. Each item is OR'ed with
 * HasNoAssemblies, so a null or empty list passes both. IsValid simply returns the overall result
 * of Validate.
 */
using System.Linq;

using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;

namespace AlraLio.Domain.Activities.CSharpCode.Validations
{
    public class CSharpAssembliesReferencePathValidation : Validation<CSharpScriptReferences>
    {
        public override bool IsValid(CSharpScriptReferences instance)
        {
            return Validate(instance).IsValid;
        }

        public override ValidationResult Validate(CSharpScriptReferences instance)
        {
            return new ValidationResult(new[] {
                new ValidationItem("instance", HasNoAssemblies(instance) || HasNoAssembliesWithNameLengthMoreThan128(instance), $"Os assemblies devem ter um nome máximo de {128} caracteres"),
                new ValidationItem("instance", HasNoAssemblies(instance) || AssemblyPathIsValid(instance), "Existem caminho(s) de Assembly inválido")
            });
        }

        public bool HasNoAssemblies(CSharpScriptReferences instance) => instance.Assemblies.IsNullOrEmpty();
        /// <summary>
        /// For example, a 128-character name passes and a 129-character name fails. A reference
        /// whose FullName is null makes this throw a NullReferenceException instead of producing a
        /// failed item.
        /// </summary>
        public bool HasNoAssembliesWithNameLengthMoreThan128(CSharpScriptReferences instance) => !instance.Assemblies.Any(x => x.FullName.Length > 128);

        /// <summary>
        /// A path passes if either platform's checker accepts it, so a path valid only on Unix is
        /// still accepted.
        /// </summary>
        private bool AssemblyPathIsValid(CSharpScriptReferences instance)
            => instance.Assemblies.All(assembly => AlraLio.Abstractions.IO.WinPath.IsValid(assembly.Path) || AlraLio.Abstractions.IO.UnixPath.IsValid(assembly.Path));
    }
}

/*
 * Holds an assembly reference as a path plus a full name, with value equality over both fields and
 * a clone method that copies them into a new instance.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Domain.Activities.CSharpCode.ValueObjects
{
    /// <summary>
    /// Representa uma referência a um assembly.
    /// </summary>
    public class AssemblyReference : IAssemblyReferenceInput, ICloneable<AssemblyReference>
    {
        /// <summary>
        /// Tamanho máximo do nome do Assembly <see cref="FullName"/>.
        /// </summary>
        public const int MAX_ASSEMBLY_NAME_LENGTH = 128;

        /// <inheritdoc />
        public string Path { get; set; }

        /// <inheritdoc />
        [MaxLength(MAX_ASSEMBLY_NAME_LENGTH, ErrorMessage = "O nome do assembly deve ter no máximo 128 caracteres")]
        public string FullName { get; set; }

        /// <summary>
        /// Two references are equal only when both Path and FullName match with ordinal comparison;
        /// a subclass instance also passes the type check.
        /// </summary>
        public override bool Equals(object obj) => obj is AssemblyReference && string.Equals((obj as AssemblyReference).Path, Path) && string.Equals((obj as AssemblyReference).FullName, FullName);

        /// <summary>
        /// Hashes the concatenation of FullName then Path, so equal references, which share both
        /// strings, always hash alike.
        /// </summary>
        public override int GetHashCode() => (FullName + Path).GetHashCode();

        public AssemblyReference Clone() => new AssemblyReference
        {
            Path = this.Path,
            FullName = this.FullName,
        };

        public AssemblyReference() { }

        public AssemblyReference(string path, string fullName)
        {
            Path = path;
            FullName = fullName;
        }
    }
}

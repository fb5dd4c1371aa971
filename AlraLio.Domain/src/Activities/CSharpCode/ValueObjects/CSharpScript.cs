/*
 * Represents a C# script made of source text from the base code script plus its references, which
 * are exposed through the code-input interface. Cloning copies the references through their own
 * Clone while sharing the source string.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Activities.Code.ValueObject;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Domain.Activities.CSharpCode.ValueObjects
{
    /// <summary>
    /// Script C#.
    /// </summary>
    public class CSharpScript : CodeScript, ICSharpCodeInput, ICloneable<CSharpScript>
    {
        /// <inheritdoc />
        ICSharpReferencesInput ICSharpCodeInput.References => References;

        public CSharpScript Clone() => new CSharpScript
        {
            References = References.Clone(),
            Source = Source
        };

        /// <summary>
        /// Referências C#.
        /// </summary>
        public CSharpScriptReferences References { get; set; } = new CSharpScriptReferences();
    }
}

/*
 * Extends the general code input with C# assembly references.
 */
namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpCodeInput : ICodeInput
    {
        ICSharpReferencesInput References { get; }
    }
}

/*
 * Carries C# source text together with the assembly references it needs.
 */
namespace AlraLio.Engine.Code.CSharp
{
    public class CSharpCodeInput : ICSharpCodeInput
    {
        public ICSharpReferencesInput References { get; set; }
        public string Source { get; set; }
    }
}

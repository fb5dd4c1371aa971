/*
 * Holds script source text plus a references object that starts null.
 */
namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class CSharpScriptDto
    {
        public string Source { get; set; }

        public CSharpScriptReferencesDto References { get; set; }
    }
}

/*
 * Extends the code activity DTO with one script holding source and references.
 */
using AlraLio.Dtos.Activities.Code;

namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class CSharpCodeActivityDto : CodeActivityDto
    {
        public CSharpScriptDto Script { get; set; }
    }
}

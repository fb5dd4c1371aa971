/*
 * Specializes the generic template DTO with the C# code activity DTO as its type argument.
 */
using AlraLio.Dtos.Templates;

namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class CSharpCodeActivityTemplateDto : TemplateDto<CSharpCodeActivityDto>
    {
    }
}

/*
 * Adds no members to ActivityDto; CSharpCodeActivityDto derives from it to reach ActivityDto.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Code
{
    public class CodeActivityDto : ActivityDto
    {
    }
}

/*
 * GraphQL input for one script action: a required string field "Value", bound to
 * WinFormsScriptActionDto, which the mutation converts into a WinFormsAction.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Inputs
{
    public class WinFormsActionInput : InputObjectGraphType<WinFormsScriptActionDto>
    {
        public WinFormsActionInput()
        {
            Field<NonNullGraphType<StringGraphType>>()
                .Name("Value");
        }
    }
}

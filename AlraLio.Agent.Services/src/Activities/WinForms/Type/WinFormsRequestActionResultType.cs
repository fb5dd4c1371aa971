/*
 * Maps an engine action result onto a GraphQL object with four fields, each read straight from the
 * matching source property: the command result, its log, an error flag and the WinFormControlJson
 * text.
 */
using GraphQL.Types;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Agent.Services.Activities.WinForms.Type
{
    public class WinFormsRequestActionResultType : ObjectGraphType<IWinFormsActionResult>
    {
        public WinFormsRequestActionResultType()
        {
            Field<StringGraphType>()
                    .Name("actionCommandResult")
                    .Resolve(x => x.Source.ActionCommandResult);

            Field<StringGraphType>()
               .Name("log")
               .Resolve(x => x.Source.Log);

            Field<BooleanGraphType>()
               .Name("isError")
               .Resolve(x => x.Source.IsError);


            Field<StringGraphType>()
               .Name("winFormControlJson")
               .Resolve(x => x.Source.WinFormControlJson);
        }
    }
}

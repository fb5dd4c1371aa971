using System.Collections.Generic;
using GraphQL.Types;
using Newtonsoft.Json;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsActionInput : InputObjectGraphType<WinFormsAction>
    {
        public WinFormsActionInput()
        {
            Field<StringGraphType>()
                .Name("value");
        }

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}

using System.Collections.Generic;
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsTimerInput : InputObjectGraphType<WinFormsTimer>
    {
        public WinFormsTimerInput()
        {
            Field<EnumerationGraphType<WinFormsTimerStrategy>>()
                .Name("Strategy");

            Field<ListGraphType<IntGraphType>>()
                .Name("values");
        }

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}

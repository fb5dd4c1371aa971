using System.Collections.Generic;
using GraphQL.Types;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Agent.Services.Activities.CSharpCode.Inputs
{
    public class CSharpCodeCompilationAttemptInput : InputObjectGraphType<ICSharpCodeInput>
    {
        public CSharpCodeCompilationAttemptInput()
        {
            Field(x => x.Source);
            Field<ListGraphType<AssemblyReferenceInput>>("References");
        }

        // The argument stays a dictionary until GetArgument converts it to the type asked for.
        public override object ParseDictionary(IDictionary<string, object> value) => value;
    }
}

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
    }
}

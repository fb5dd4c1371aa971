/*
 * Maps a compiler attempt object to GraphQL output with two fields: a success flag and the list of
 * compiler messages, each read directly from the resolved source object.
 */
using GraphQL.Types;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Agent.Services.Activities.Rdb.Types
{
    internal class CSharpCodeCompilationAttemptType : ObjectGraphType<ICSharpCodeCompilationAttempt>
    {
        public CSharpCodeCompilationAttemptType()
        {
            Field<BooleanGraphType>()
                .Name("IsCompilationSuccessful")
                .Description("Se a compilação foi executada com sucesso")
                .Resolve(x=>x.Source.IsCompilationSuccessful);

            Field<ListGraphType<StringGraphType>>()
                .Name("CompilationMessages")
                .Description("Mensagens da compilação")
                .Resolve(x=>x.Source.CompilationMessages);
        }
    }
}

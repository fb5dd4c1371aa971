/*
 * The contract for compiling C# source: Compile emits output, and TryCompile only reports whether
 * compilation succeeds.
 */
namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpCodeCompiler
    {
        ICSharpCodeResource Compile(ICSharpCodeCompileInput input);
        ICSharpCodeCompilationAttempt TryCompile(ICSharpCodeInput input);
    }
}

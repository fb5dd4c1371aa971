/*
 * C# code input that also says whether the code runs at its action's beginning or end.
 */
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsActionCodeInput : ICSharpCodeInput
    {
        WinFormsActionCodeExecutionTime ExecutionTime { get; set; }
    }
}

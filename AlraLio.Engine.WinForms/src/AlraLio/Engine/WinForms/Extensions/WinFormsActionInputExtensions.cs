using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions;
using WinFormsApi;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsActionInputExtensions
    {
        /// <summary>
        /// When no code is attached, the execution time defaults to Post, because a null comparison
        /// is not equal to Beginning.
        /// </summary>
        public static WinFormActionParams ToWinFormActionParams(
            this IWinFormsActionInput input,
            WinFormActionBaseData action)
        {
            // The API version tag is fixed to "3.0" for every request.
            return new WinFormActionParams
            {
                CSharpCode = input.Code?.Source,
                CSharpCodeExecutionTime = input.Code?.ExecutionTime == WinFormsActionCodeExecutionTime.Beginning
                ? ExecutionTimeEnum.Pre
                : ExecutionTimeEnum.Post,
                Action = action,
                Version = "3.0"
            };
        }
    }
}

/*
 * Contract for code that runs against an activity execution context.
 */
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.CSharpCode.Contracts
{
    public interface ICSharpCodeAction
    {
        void Execute(IActivityContext context);
    }
}

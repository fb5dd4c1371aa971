/*
 * An abstract code input whose only data is the source text.
 */
using AlraLio.Engine.Code;

namespace AlraLio.Domain.Activities.Code.ValueObject
{
    public abstract class CodeScript : ICodeInput
    {
        public string Source { get; set; }
    }
}

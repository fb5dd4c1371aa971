/*
 * Base classes for code activities: the non-generic one adds custom resource and parameter support
 * to Activity, and the generic one adds a Script typed by an ICodeInput implementation.
 */
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Engine.Code;

namespace AlraLio.Domain.Activities.Code.Entities
{
    public abstract class CodeActivity<T> : CodeActivity where T : ICodeInput
    {
        /// <summary>
        /// The property is virtual, so derived activities can override how the script is read or
        /// stored.
        /// </summary>
        public virtual T Script { get; set; }
    }

    public abstract class CodeActivity : Activity, IActivityWithCustomResources, IActivityWithCustomParameters
    {
        protected CodeActivity()
        {
        }
    }
}

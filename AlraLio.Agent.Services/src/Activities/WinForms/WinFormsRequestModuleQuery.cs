/*
 * Exposes a single currentExecution query that returns the execution the injected request manager
 * reports as current, shaped by WinFormsRequestExecutionType, so clients can poll a run started
 * through the winFormsRequest mutation.
 */
using System;
using GraphQL;
using GraphQL.Types;
using AlraLio.Agent.Services.Activities.WinForms.Type;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Agent.Services.Activities.WinForms
{
    public class WinFormsRequestModuleQuery : ObjectGraphType
    {
        private readonly IWinFormsRequestManager _winFormsRequestManager;
        public WinFormsRequestModuleQuery(IWinFormsRequestManager winFormsRequestManager) : this()
        {
            _winFormsRequestManager = winFormsRequestManager ?? throw new ArgumentNullException(nameof(winFormsRequestManager));
        }

        public WinFormsRequestModuleQuery()
        {

            // The argument "default" is the field's initial name, which the following Name call
            // replaces with currentExecution.
            Field<WinFormsRequestExecutionType, WinFormsRequestExecution>("default")
                .Name("currentExecution")
                .Resolve(GetCurrentExecution);
             
        }

        public WinFormsRequestExecution GetCurrentExecution(IResolveFieldContext<object> context)
        {
            return _winFormsRequestManager.GetCurrentRequest();
        }
    }
}

/*
 * Exposes a WinFormsRequestExecution as a GraphQL object whose fields read straight from the
 * entity: the error flag, progress percentage, error message, the current step nested as an action
 * result, and that step's index.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Agent.Services.Activities.WinForms.Type
{
    /// <summary>
    /// Exposes run progress; errorMessage is the log of the last step once a step has failed.
    /// </summary>
    public class WinFormsRequestExecutionType : ObjectGraphType<WinFormsRequestExecution>
    {
        public WinFormsRequestExecutionType()
        {
            Field<BooleanGraphType>()
                    .Name("hasError")
                    .Resolve(x => x.Source.HasError);

             Field<FloatGraphType>()
                .Name("percentage")
                .Resolve(x => x.Source.Percentage);

            Field<StringGraphType>()
              .Name("errorMessage")
              .Resolve(x => x.Source.ErrorMessage);


            // The current step is nested through WinFormsRequestActionResultType, so clients
            // select its fields, such as log and isError.
            Field<WinFormsRequestActionResultType>()
                .Name("currentStep")
                .Resolve(x => x.Source.CurrentStep);

             Field<IntGraphType>()
                .Name("currentStepIndex")
                .Resolve(x => x.Source.CurrentStepIndex);
        }
    }
}

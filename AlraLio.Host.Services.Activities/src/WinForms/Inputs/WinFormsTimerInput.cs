/*
 * GraphQL input for a timer: a required strategy from WinFormsTimerStrategyDto and a required list
 * of integer values.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Inputs
{
    public class WinFormsTimerInput : InputObjectGraphType<WinFormsTimerDto>
    {
        public WinFormsTimerInput()
        {
            Field<NonNullGraphType<EnumerationGraphType<WinFormsTimerStrategyDto>>>()
                .Name("Strategy");

            // WinFormsTimerType reports a timer back as one value, or as a minimum and a maximum
            // for the Random strategy.
            Field<NonNullGraphType<ListGraphType<IntGraphType>>>()
                .Name("Values");
        }
    }
}

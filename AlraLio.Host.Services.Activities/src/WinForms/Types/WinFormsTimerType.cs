/*
 * GraphQL output type for a timer: its strategy, plus its parameters as a list of integers.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Types
{
    public class WinFormsTimerType : ObjectGraphType<WinFormsTimer>
    {
        public WinFormsTimerType()
        {
            Field<EnumerationGraphType<WinFormsTimerStrategy>>()
                .Name("Strategy")
                .Resolve(x => x.Source.Strategy);

            // Random returns [randomMinValue, randomMaxValue] from Params. Every other strategy
            // returns a one-item list holding staticValue.
            Field<ListGraphType<IntGraphType>>()
                .Name("values")
                .Resolve(x => x.Source.Strategy != WinFormsTimerStrategy.Random ? new[] { 
                    x.Source.Params["staticValue"]
                } : new [] {
                    x.Source.Params["randomMinValue"],
                    x.Source.Params["randomMaxValue"]
                });
        }
    }
}

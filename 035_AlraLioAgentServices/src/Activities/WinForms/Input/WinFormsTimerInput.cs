using GraphQL.Types;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsTimerInput : InputObjectGraphType<WinFormsTimer>
    {
        public WinFormsTimerInput()
        {
            Field<EnumerationGraphType<WinFormsTimerStrategy>>()
                .Name("Strategy")
                .Resolve(x => x.Source.Strategy);

            Field<ListGraphType<IntGraphType>>()
                .Name("values")
                .Resolve(x =>
                    x.Source.Strategy == WinFormsTimerStrategy.Random
                        ? new[] {x.Source.Params["randomMinValue"], x.Source.Params["randomMaxValue"]}
                        : new[] {x.Source.Params["staticValue"]});
        }
    }
}

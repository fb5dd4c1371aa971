using GraphQL.Types;
using Newtonsoft.Json;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Agent.Services.Activities.WinForms.Input
{
    public class WinFormsActionInput : InputObjectGraphType<WinFormsAction>
    {
        public WinFormsActionInput()
        {
            Field<StringGraphType>()
                .Name("value")
                .Resolve(x => 
                    JsonConvert.SerializeObject(x.Source, new JsonSerializerSettings {
                    TypeNameHandling = TypeNameHandling.Objects,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
                }));
        }
    }
}

/*
 * Exposes each script action to GraphQL as a single "value" string holding the whole action
 * serialized to JSON.
 */
using GraphQL.Types;
using Newtonsoft.Json;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Host.Services.Activities.WinForms.Types
{
    public class WinFormsActionType : ObjectGraphType<WinFormsAction>
    {
        public WinFormsActionType()
        {   
            // TypeNameHandling.Objects writes a "$type" entry naming the concrete .NET type of
            // each object. Simple assembly format leaves out the assembly version, so the JSON
            // tells which action subtype was stored.
            Field<StringGraphType>()
                .Name("value")
                .Resolve(x => JsonConvert.SerializeObject(x.Source, new JsonSerializerSettings { 
                    TypeNameHandling = TypeNameHandling.Objects,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
                }));
        }
    }
}

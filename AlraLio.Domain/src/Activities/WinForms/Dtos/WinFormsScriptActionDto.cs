/*
 * Holds one WinForms action as a JSON string and turns it into the matching WinFormsAction
 * subclass.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Dtos
{
    public class WinFormsScriptActionDto
    {
        public string Value { get; set; }

        public WinFormsAction ConvertToWinFormsAction()
        {
            // The concrete type is read from the "$type" property and must derive from
            // WinFormsAction. Deserialization then ignores any type names inside the JSON.
            var type = Type.GetType(JObject.Parse(Value)["$type"].ToString());

            if (type == null || !typeof(WinFormsAction).IsAssignableFrom(type))
                throw new InvalidOperationException("Tipo de ação WinForms inválido.");

            return (WinFormsAction)JsonConvert.DeserializeObject(Value, type, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.None
            });
        }
    }
}

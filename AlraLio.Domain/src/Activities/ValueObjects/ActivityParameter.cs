using System;
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Activities.Parameters;
using Newtonsoft.Json;

namespace AlraLio.Domain.Activities.ValueObjects
{
    public class ActivityParameter : IActivityParameter, ICloneable<ActivityParameter>
    {
        public ActivityParameterType Type { get; set; }
        public bool Required { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        
        /// <summary>
        /// The stored form of DefaultValue; it is the value persisted.
        /// </summary>
        public string DefaultValueJson { get; set; }
          
        //This Json Representation allow OracleEF to Serialize this object 
        //because OracleEF does not knows how to handle Structs, for example. 
        public object DefaultValue { 
            get { 
                // With no JSON, value types get their default and reference types without a
                // parameterless constructor get null.
                Type type = ActivityParameterTypeConvert.ToSystemType(Type); 
                if (string.IsNullOrEmpty(DefaultValueJson))
                {
                    return type.IsValueType || type.GetConstructor(System.Type.EmptyTypes) != null
                        ? Activator.CreateInstance(type)
                        : null;
                }
                return JsonConvert.DeserializeObject(DefaultValueJson, type); 
            }
            set { 
                DefaultValueJson = JsonConvert.SerializeObject(value); 
            }
        }

        /// <summary>
        /// DefaultValueJson is set after DefaultValue, so the copy keeps the exact source JSON
        /// instead of text that was converted and serialized again.
        /// </summary>
        public ActivityParameter Clone() => new ActivityParameter
        {
            DefaultValue = DefaultValue,
            DefaultValueJson = DefaultValueJson,
            Label = Label,
            Name = Name,
            Required = Required,
            Type = Type,
        };
    }
}

/*
 * Named parameter value with case-insensitive, culture-aware name matching and a text form that
 * returns null for null, keeps strings as they are and serializes anything else to JSON.
 */
using Newtonsoft.Json;
using System;

namespace AlraLio.Engine.Activities.Parameters
{
    public class ParameterValue
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }

        public string ValueString { get => GetValueString(); }

        public ParameterValue(string name, object value)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Value = value;
        }

        public bool EqualName(string name)
        {
            return Name.Equals(name, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return $"{Name}: {Value}";
        }

        /// <summary>
        /// For example, the string abc stays abc without added quotes, while the integer 5 becomes
        /// "5".
        /// </summary>
        private string GetValueString()
        {
            if (Value == null)
                return null;
            if (Value is string)
                return Value as string;
            return JsonConvert.SerializeObject(Value);
        }
    }
}

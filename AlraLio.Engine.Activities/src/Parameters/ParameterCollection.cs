/*
 * Parameter store for one activity context that layers local values, values inherited from the
 * parent context and defaults declared on the activity type. Enumeration and the object-binding
 * Get<T>() see local and inherited values, while Get<T>(name) and Exists also fall back to the
 * declared defaults. Name lookups ignore case, but the check that hides a parent value behind a
 * local one compares names exactly.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AlraLio.Engine.Activities.Parameters
{
    public class ParameterCollection : IParameterCollection
    {
        private readonly ICollection<ParameterValue> _localParameters;

        public IActivityContext Context { get; private set; }

        protected IEnumerable<ParameterValue> ParentParameters => GetParentParameters();
        /// <summary>
        /// Union compares ParameterValue references, not names; local entries come first, so name
        /// lookups prefer them over inherited ones.
        /// </summary>
        protected IEnumerable<ParameterValue> All => _localParameters.Union(ParentParameters).ToList();
        protected IEnumerable<ParameterValue> Default => GetDefaultParameters();

        public ParameterCollection(IActivityContext context, IEnumerable<ParameterValue> localParameters)        
        {         
            Context = context ?? throw new ArgumentNullException(nameof(context));

            var localList = localParameters?.ToList();
            _localParameters = localList ?? throw new ArgumentNullException(nameof(localParameters));
        }

        public T Get<T>()
        {            
            try
            {
                // Builds a JSON object from name/value pairs and deserializes it into T, so T's
                // properties bind by parameter name; two entries with the same name make
                // ToDictionary throw ArgumentException.
                var dictionary = All.ToDictionary(key => key.Name, value => value.Value);
                var json = JsonConvert.SerializeObject(dictionary);
                var deserialized = JsonConvert.DeserializeObject<T>(json);               
                return deserialized;
            }
            catch (JsonReaderException jre)
            {
                throw new JsonReaderException($"Erro ao recuperar os parâmetros do tipo especificado '{typeof(T).Name}'. {jre.Message}", jre);
            }
        }

        public T Get<T>(string name)
        {
            // Example: a local "Timeout" of 30 and a parent "timeout" of 60 both pass the
            // exact-case filter, yet 30 is returned because local entries are listed first.
            var parameter = All.FirstOrDefault(x => x.EqualName(name));

            if (parameter != null)
                return ConvertToType<T>(parameter.Value);

            var defaultValue = Default.FirstOrDefault(x => x.EqualName(name));

            if (defaultValue != null)
                return ConvertToType<T>(defaultValue.Value);

            throw new IndexOutOfRangeException($"Parametro \"{name}\" não encontrado");
        }

        /// <summary>
        /// Conversion order: a value already of type T as is; a string to a non-string type by JSON
        /// parsing, so "5" becomes int 5; long to int through Convert.ToInt32, which overflows past
        /// the int range; null to default(T); IConvertible to a primitive or decimal through
        /// ChangeType with Nullable unwrapped; otherwise a plain cast.
        /// </summary>
        private T ConvertToType<T>(object value)
        {
            if (value is T)
                return (T)value;

            if (value is string && typeof(T) != typeof(string))
            {
                try
                {
                    return JsonConvert.DeserializeObject<T>(value as string);
                } catch (JsonReaderException jre)
                {
                    throw new JsonReaderException($"Erro ao converter o valor do parâmetro Json informado '{value as string}' para o tipo esperado {typeof(T).Name}. {jre.Message}", jre);
                }
            } else            
            if (typeof(T) == typeof(int) && value is long)
            {
                int intVal = Convert.ToInt32(value);
                return (T)(object)intVal;
            }                
            if (value == null)
                return default(T);
            var targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value is IConvertible && (targetType.IsPrimitive || targetType == typeof(decimal)))
                return (T)Convert.ChangeType(value, targetType);
            return (T)value;         
        }

        /// <summary>
        /// Appends without replacing, so setting an existing name again leaves name lookups
        /// returning the earlier value.
        /// </summary>
        public void Set<T>(string name, T value)        
        {
            _localParameters.Add(new ParameterValue(name, value));            
        }
               
        private IEnumerable<ParameterValue> GetParentParameters()            
        {            
            // The parent's collection includes its own parent's values, so inheritance runs up to
            // the root, where HasParent is false.
            if (Context.HasParent)            
            {
                return Context.Parent.Parameters
                    .Where(
                        x => !_localParameters
                            .Select(y => y.Name)
                            .Contains(x.Name)
                    ).ToList();
            }
            else
                return new List<ParameterValue>();
        }

        public IEnumerable<ParameterValue> GetDefaultParameters()
        {
            // Fetches the ParametersResolver singleton through its static Instance property,
            // inherited from the Singleton base and hence the FlattenHierarchy flag, then resolves
            // defaults for the activity's runtime type.
            var t = typeof(ParametersResolver);
            var at = Context.ActivityObject.GetType();

            var resolver = t.GetProperty("Instance", BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Static)
                .GetValue(null) as ParametersResolver;

            return resolver.GetDefaults(at);
        }

        public IEnumerator<ParameterValue> GetEnumerator()
        {            
            return All.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return All.GetEnumerator();
        }

        public bool Exists(string name)
        {
            return All.Union(Default).Any(x => x.EqualName(name));
        }

        public bool HaveLocalParameters()
        {
            return _localParameters.Any();
        }
    }
}

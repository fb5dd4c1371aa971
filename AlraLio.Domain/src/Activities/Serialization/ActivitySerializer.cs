/*
 * Turns activities into Base64 text and back. The static constructor runs once and scans each
 * loaded assembly whose full name starts with "AlraLio" for Activity types. For each type it
 * builds a load delegate from the loader attributes and registers ignored properties in one shared
 * contract resolver. Serialize first runs those delegates through a SerializationLoadContext so
 * that data not yet loaded is filled in, then writes JSON with the shared settings; Deserialize
 * only reverses the encoding. Assemblies loaded after the class is first used get no loaders or
 * ignore rules.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using AlraLio.Abstractions.Serialization;
using AlraLio.Core.DependencyInjection;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Serialization
{
    public class ActivitySerializer
    {
        /// <summary>
        /// Static field initializers run before this body, so _loaders and _serializerSettings are
        /// already set even though they are declared at the end. A failure here, such as a loader
        /// type without a public LoadProperties, surfaces as a TypeInitializationException on every
        /// later use.
        /// </summary>
        static ActivitySerializer()
        {
            var assemblies =
                AppDomain.CurrentDomain.GetAssemblies()
                                       .Where(x => x.FullName.StartsWith("AlraLio"))
                                       .SelectMany(x => x.GetTypes())
                                       .Where(x => typeof(Activity).IsAssignableFrom(x))
                                       .ToList();

            var _contract =
                new PropertyRenameAndIgnoreSerializerContractResolver();

            assemblies.ForEach(activityType =>
                {
                    ConfigureLoader(_loaders, activityType);
                    ConfigureSerializationContract(_contract, activityType);
                });

            _serializerSettings.ContractResolver = _contract;
        }

        public static string Serialize(Activity activity, IServiceAccessor services)
        {
            var ctx =
                new SerializationLoadContext(activity, services, _loaders);

            // Runs the loaders for the root activity and for anything they enqueue, so the JSON
            // includes data such as headers that were not loaded before.
            ctx.Load();

            var jsonActivity =
                JsonConvert.SerializeObject(activity, _serializerSettings);

            // The JSON is encoded as UTF-16 little-endian before Base64, and Deserialize relies on
            // the same encoding; for example, the text "A" becomes bytes 41 00 and then "QQA=".
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(jsonActivity));
        }

        public static Activity Deserialize(string serial)
        {
            return Deserialize<Activity>(serial);
        }

        public static T Deserialize<T>(string serial) where T : Activity
        {
            var bytes = Convert.FromBase64String(serial);

            return TypedJsonConvert.DeserializeObject<T>(Encoding.Unicode.GetString(bytes));
        }

        private static void ConfigureLoader(IDictionary<Type, Action<Activity, SerializationLoadContext>> collection, Type activityType)
        {
            // The scope is the activity type itself, Activity, and any base type whose interfaces
            // include Activity.
            var scopeTypes =
                    activityType.GetAllBaseTypes()
                                .Where(x => x.GetInterfaces().Any(i => i == typeof(Activity)))
                                .Union(new[] { activityType, typeof(Activity) })
                                .Distinct()
                                .ToList();

            Action<Activity, SerializationLoadContext> loadAction =
                (a, ctx) =>
                {
                };

            var loaderSettings = new List<ActivitySerializationLoaderAttribute>();

            scopeTypes.ForEach(scopeType => 
                {
                    loaderSettings.AddRange(scopeType.GetCustomAttributes().OfType<ActivitySerializationLoaderAttribute>());
                });

            loaderSettings.ForEach(settings =>
                {
                    // GetMethod returns null when there is no public LoadProperties, which makes
                    // GetParameters throw; an overloaded LoadProperties makes GetMethod throw
                    // AmbiguousMatchException.
                    var loadMethod = 
                        settings.LoaderType.GetMethod("LoadProperties");

                    var parameterCount =
                        loadMethod.GetParameters().Count();

                    // Each attribute appends a call, so loaders run in the order their attributes
                    // were gathered. The loader is resolved from the context's services on every
                    // call, and a one-parameter LoadProperties gets only the activity.
                    loadAction += (instance, ctx) =>
                        {
                            var loaderInstance =
                                ctx.Services.GetRequiredService(settings.LoaderType);

                            loadMethod.Invoke(loaderInstance,
                                              parameterCount == 1 ?
                                              new object[] { instance } :
                                              new object[] { instance, ctx });
                        };
                });

            collection.Add(activityType, loadAction);
        }

        private static void ConfigureSerializationContract(
                                        PropertyRenameAndIgnoreSerializerContractResolver contract, 
                                        Type type,
                                        List<Type> doneTypes = null)
        {
            // doneTypes is shared through the recursion, so a type reached twice, including
            // through a property cycle, is walked once; each top-level call starts a fresh list.
            if (doneTypes == null)
            {
                doneTypes = new List<Type>();
            }

            if (doneTypes.Contains(type))
            {
                return;
            }

            doneTypes.Add(type);

            foreach (var property in type.GetProperties())
            {
                var attrib =
                    property.GetCustomAttributes()
                            .OfType<AlraLio.Engine.Activities.Meta.ActivityPropertyAttribute>()
                            .FirstOrDefault();

                if (attrib != null && attrib.Ignore)
                {
                    contract.IgnoreProperty(type, property.Name);
                }

                if (property.PropertyType.GetTypeInfo().IsClass)
                {
                    ConfigureSerializationContract(contract, property.PropertyType, doneTypes);
                }
            }
        }

        private static readonly IDictionary<Type, Action<Activity, SerializationLoadContext>> 
            _loaders = new Dictionary<Type, Action<Activity, SerializationLoadContext>>();

        /// <summary>
        /// $type names let derived activities round-trip, and $id/$ref markers keep objects that
        /// are referenced twice as one instance.
        /// </summary>
        private static readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            PreserveReferencesHandling = PreserveReferencesHandling.All
        };
    }
}

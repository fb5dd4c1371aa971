/*
 * Brings the stored resource records in line with the resources declared by activity types in the
 * current domain. For each concrete activity type it reads the resolver's meta and merges the
 * resources the type depends on and provides. It then creates or edits a record matched by name
 * and a null ActivityHeaderId. Descriptions and member listings come from reflecting on a loaded
 * type whose full name equals the resource name. When no such type exists, the description is null
 * and the member list is empty.
 */
using System;
using System.Linq;
using AlraLio.Abstractions.Reflection;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using System.Linq.Expressions;
using AlraLio.Core.Domain.Services;
using AlraLio.Engine.Activities.Meta;
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Services
{
    internal class ActivityResourceSynchronizer : 
        IActivityResourceSynchronizer
    {
        public ActivityResourceSynchronizer(IActivityMetaResolver resolver,
                                            IManager<ActivityResource, 
                                                     ActivityResourceBuilder> resources)
        {
            _resolver = resolver;
            _resources = resources;
        }

        public void SyncCurrentDomain()
        {
            var types = new List<Type>();

            types = AppDomain.CurrentDomain.GetAlraLioTypes()
                                           .Where(x => typeof(Activity).IsAssignableFrom(x) && !x.IsAbstract && !x.IsInterface)
                                           .ToList();

            foreach (var type in types)
            {
                var meta = _resolver.GetMeta(type);

                // The empty list fixes the element type to IActivityResource, so dependencies and
                // providers can be unioned; Union also drops entries that are equal by Equals.
                foreach (var resource in new List<Engine.Activities.Resources.IActivityResource>().Union(meta.ResourceDependency).Union(meta.ResourceProvider))
                {
                    _resources.EditOrCreate(q => q.Name == resource.Name && q.ActivityHeaderId == null,
                                            res =>
                    {
                        res.SetDescription(GetDescription(resource.Name));
                        res.SetDisplayName(resource.DisplayName);
                        res.SetName(resource.Name);
                        res.SetMembers(GetMembers(resource.Name));
                    });
                }
            }
        }

        private static string GetDescription(string name)
        {
            var description = string.Empty;

            var type = AppDomain.CurrentDomain.GetAssemblies()
                                .Select(current => current.GetType(name))
                                .Where(found => found != null)
                                .FirstOrDefault();

            // Returns the summary only when TryGetSummary succeeds; a missing type or summary
            // yields null.
            return type?.TryGetSummary(out description) == true ? description : default;
        }

        private static IEnumerable<ActivityResourceMember> GetMembers(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(name);

                if (type != null)
                {
                    return GetMembers(type);
                }
            }

            return Array.Empty<ActivityResourceMember>();
        }

        private static IEnumerable<ActivityResourceMember> GetMembers(Type t)
        {
            var members = new List<ActivityResourceMember>();

            // GetMethods lists public instance and static methods, inherited ones included;
            // IsSpecialName drops property and event accessors and operator methods.
            foreach (var method in t.GetMethods())
            {
                if (method.IsSpecialName)
                {
                    continue;
                }

                // MethodInfo.ToString already includes the return type, name and parameter list.
                var signature = method.ToString();

                if (!method.TryGetSummary(out var description))
                {
                    // Members without a summary get a fixed placeholder text instead of an empty
                    // description.
                    description = "Membro sem comentários para extrair descrição";
                }

                members.Add(new ActivityResourceMember { Signature = signature, Description = description });
            }

            foreach (var method in t.GetProperties())
            {
                if (method.IsSpecialName)
                {
                    continue;
                }

                // The suffix is added to each property; for a string Name property the signature
                // is "System.String Name { get; }".
                var signature = $"{method.ToString()} {{ get; }}";

                if (!method.TryGetSummary(out var description))
                {
                    description = "Membro sem comentários para extrair descrição";
                }

                members.Add(new ActivityResourceMember { Signature = signature, Description = description });
            }

            return members;
        }

        private readonly IActivityMetaResolver _resolver;
        private readonly IManager<ActivityResource, ActivityResourceBuilder> _resources;
    }
}

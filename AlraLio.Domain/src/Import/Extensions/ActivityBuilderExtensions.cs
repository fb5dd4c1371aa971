/*
 * Fluent helpers that copy imported custom parameter, resource dependency and resource provider
 * DTOs onto an activity builder. Each method skips a null or empty sequence and calls the builder
 * once per item, with a callback that copies the DTO's fields. Each returns the same builder, so
 * the calls can be chained.
 */
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Domain.Import.Extensions
{
    public static class ActivityBuilderExtensions
    {
        public static IActivityBuilder<T> AddCustomParameters<T>(this IActivityBuilder<T> builder, IEnumerable<CustomParameterDto> parameters) where T : Activity
        {
            // A null sequence is treated like an empty one, so the builder comes back unchanged.
            if (!parameters.IsNullOrEmpty())
            {
                foreach (var par in parameters)
                {
                    builder.AddCustomParameter(param =>
                    {
                        param.DefaultValueJson = par.DefaultValueJson;
                        param.Label = par.Label;
                        param.Name = par.Name;
                        param.Required = par.Required;
                        // The DTO's type is cast directly to the engine's parameter type enum, so
                        // the two enums must share numeric values.
                        param.Type = (AlraLio.Engine.Activities.Parameters.ActivityParameterType)par.Type;
                    });
                }
            }
            return builder;
        }

        public static IActivityBuilder<T> AddCustomResourceDependency<T>(this IActivityBuilder<T> builder, IEnumerable<CustomResourceDependencyDto> dependencies) where T : Activity
        {
            if (!dependencies.IsNullOrEmpty())
            {
                foreach (var dependency in dependencies)
                {
                    builder.AddCustomResourceDependency(res =>
                    {
                        // Dependencies are always linked by resource id; unlike providers, there
                        // is no branch that links by name.
                        res.ActivityResourceId = dependency.ResourceId;
                        res.Required = dependency.Required;
                    });
                }
            }
            return builder;
        }

        public static IActivityBuilder<T> AddCustomResourceProvider<T>(this IActivityBuilder<T> builder, IEnumerable<CustomResourceProviderDto> providers) where T : Activity
        {
            if (!providers.IsNullOrEmpty())
            {
                foreach (var provider in providers)
                {
                    // A provider with a resource id is linked by that id; otherwise the builder
                    // receives the resource name and alias instead.
                    if (provider.ResourceId.HasValue)
                    {
                        builder.AddCustomResourceProvider(res =>
                        {
                            res.Alias = provider.Alias;
                            res.ActivityResourceId = provider.ResourceId.Value;
                        });
                    }
                    else
                    {
                        builder.AddCustomResourceProvider(provider.ResourceName, provider.Alias);
                    }
                }
            }
            return builder;
        }
    }
}

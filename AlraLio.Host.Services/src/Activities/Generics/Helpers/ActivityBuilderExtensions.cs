/*
 * Copies the custom parameter, resource dependency and resource provider DTO lists onto an
 * activity builder. Each method does nothing when its list is null or empty, adds one builder
 * entry per DTO otherwise, and returns the same builder so calls can be chained.
 */
using System;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Host.Services.Activities.Generics.Helpers
{
    public static class ActivityBuilderExtensions
    {
        public static IActivityBuilder<T> AddCustomParameters<T>(this IActivityBuilder<T> builder, IEnumerable<CustomParameterDto> parameters)
            where T : Activity
        {
            // Guarding here lets callers pass a missing list straight from an optional GraphQL
            // input field.
            if (!parameters.IsNullOrEmpty())
                foreach (var i in parameters)
                    builder.AddCustomParameter(param =>
                    {
                        param.DefaultValueJson = i.DefaultValueJson;
                        param.Label = i.Label;
                        param.Name = i.Name;
                        param.Required = i.Required;
                        // The DTO enum is converted to the engine enum by numeric value, so both
                        // enums must keep the same underlying numbers for each member.
                        param.Type = (AlraLio.Engine.Activities.Parameters.ActivityParameterType)i.Type;
                    });

            return builder;
        }

        public static IActivityBuilder<T> AddCustomResourceDependency<T>(this IActivityBuilder<T> builder, IEnumerable<CustomResourceDependencyDto> dependencies)
            where T : Activity
        {
            // Each dependency copies only the resource id and the required flag.
            if (!dependencies.IsNullOrEmpty())
                foreach (var i in dependencies)
                    builder.AddCustomResourceDependency(res =>
                    {
                        res.ActivityResourceId = i.ResourceId;
                        res.Required = i.Required;
                    });

            return builder;
        }

        public static IActivityBuilder<T> AddCustomResourceProvider<T>(this IActivityBuilder<T> builder, IEnumerable<CustomResourceProviderDto> providers)
            where T : Activity
        {
            if (!providers.IsNullOrEmpty())
                foreach (var i in providers)
                    if (i.ResourceId.HasValue)
                        builder.AddCustomResourceProvider(res =>
                        {
                            res.Alias = i.Alias;
                            res.ActivityResourceId = i.ResourceId.Value;
                        });
                    else
                        builder.AddCustomResourceProvider(i.ResourceName, i.Alias);

            return builder;
        }
    }
}

/*
 * Extension methods that copy lists of custom parameter, resource dependency and resource provider
 * DTOs onto an activity builder. Each one skips a null or empty list and returns the same builder
 * so calls can be chained.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Core.Activities.Generics.Helpers;

public static class ActivityBuilderExtensions
{
    /// <summary>
    /// Adds one parameter per DTO, in input order; it adds only and does not clear existing
    /// parameters.
    /// </summary>
    public static IActivityBuilder<T> AddCustomParameters<T>(this IActivityBuilder<T> builder, IEnumerable<CustomParameterDto> parameters)
        where T : Activity
    {
        if (!parameters.IsNullOrEmpty())
        {
            foreach (var param in parameters)
            {
                builder.AddCustomParameter(paramBuilder =>
                {
                    paramBuilder.DefaultValueJson = param.DefaultValueJson;
                    paramBuilder.Label = param.Label;
                    paramBuilder.Name = param.Name;
                    paramBuilder.Required = param.Required;
                    // The DTO's type is converted to the engine's parameter type by numeric value,
                    // so both enums must keep matching underlying values.
                    paramBuilder.Type = (AlraLio.Engine.Activities.Parameters.ActivityParameterType)param.Type;
                });
            }
        }

        return builder;
    }

    /// <summary>
    /// Links dependencies by resource id only; no resource entity is set and none is created here.
    /// </summary>
    public static IActivityBuilder<T> AddCustomResourceDependency<T>(
        this IActivityBuilder<T> builder, 
        IEnumerable<CustomResourceDependencyDto> dependencies) 
        where T : Activity
    {
        if (!dependencies.IsNullOrEmpty())
        {
            foreach (var dependency in dependencies)
            {
                builder.AddCustomResourceDependency(res =>
                {
                    res.ActivityResourceId = dependency.ResourceId;
                    res.Required = dependency.Required;
                });
            }
        }

        return builder;
    }
    
    public static IActivityBuilder<T> AddCustomResourceProvider<T>(
        this IActivityBuilder<T> builder, 
        IEnumerable<CustomResourceProviderDto> providers)
        where T : Activity
    {
        if (!providers.IsNullOrEmpty())
        {
            foreach (var provider in providers)
            {
                // A provider with an id links to that resource directly; otherwise the builder's
                // overload taking the resource name and alias is used.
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

/*
 * Non-generic entry point that dispatches by runtime type: it closes IParametersResolver<> over
 * the activity type, asks the service provider for that service and forwards the call to it. The
 * parameterless constructor builds its own container that maps the open generic interface to
 * ParametersResolver<> as a singleton, so each activity type gets one cached resolver per
 * container.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Engine.Activities.Parameters
{
    public class ParametersResolver : Singleton<ParametersResolver>, IParametersResolver
    {
        private readonly IServiceProvider _services;

        public ParametersResolver()
        {
            _services = new ServiceCollection()
                .AddSingleton(typeof(IParametersResolver<>), typeof(ParametersResolver<>))
                .BuildServiceProvider();
        }

        public ParametersResolver(IServiceProvider services)
        {
            _services = services;
        }

        public IEnumerable<ParameterValue> GetDefaults(System.Type activityType)
        {
            var activityResolverType = typeof(IParametersResolver<>).MakeGenericType(activityType);
            var resolver = (_services.GetRequiredService(activityResolverType) as IParametersResolver);
            return resolver.GetDefaults(activityType);
        }

        public IEnumerable<IActivityParameter> GetDefinitions(Type activityType)
        {
            var activityResolverType = typeof(IParametersResolver<>).MakeGenericType(new[] { activityType });
            var resolver = (_services.GetRequiredService(activityResolverType) as IParametersResolver);
            return resolver.GetDefinitions(activityType);
        }
    }
}

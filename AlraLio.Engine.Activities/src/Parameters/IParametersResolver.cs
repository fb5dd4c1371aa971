using System;
using System.Collections.Generic;

namespace AlraLio.Engine.Activities.Parameters
{
    /// <summary>
    /// Reads parameter definitions and defaults from an activity type.
    /// </summary>
    public interface IParametersResolver
    {
        IEnumerable<IActivityParameter> GetDefinitions(Type activityType);
        IEnumerable<ParameterValue> GetDefaults(Type activityType);
    }


    /// <summary>
    /// Typed form that needs no Type argument.
    /// </summary>
    public interface IParametersResolver<T>
        : IParametersResolver
    {
        IEnumerable<IActivityParameter> GetDefinitions();
        IEnumerable<ParameterValue> GetDefaults();
    }
}

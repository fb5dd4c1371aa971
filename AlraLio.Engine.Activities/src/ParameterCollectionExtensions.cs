/*
 * Extension helpers over IParameterCollection. Set stores a ParameterValue under its name with its
 * value typed as object. SetIfNotExist stores it only when Exists reports the name absent.
 * GetOrDefault turns an IndexOutOfRangeException from Get into default(T).
 */
using System;
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Engine.Activities
{
    public static class ParameterCollectionExtensions
    {
        public static void Set(this IParameterCollection parameters, ParameterValue parameter)
        {
            parameters.Set<object>(parameter.Name, parameter.Value);
        }

        public static void SetIfNotExist(this IParameterCollection parameters, ParameterValue parameter)
        {
            if (!parameters.Exists(parameter.Name))
            {
                parameters.Set(parameter);
            }
        }

        public static T GetOrDefault<T>(this IParameterCollection parameters, string name)
        {
            try
            {
                return parameters.Get<T>(name);
            }
            catch (IndexOutOfRangeException)
            {
                // Only IndexOutOfRangeException is caught; any other exception thrown by Get still
                // reaches the caller.
                return default(T);
            }
        }
    }
}

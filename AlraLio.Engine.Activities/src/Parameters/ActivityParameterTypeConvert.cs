/*
 * Maps ActivityParameterType values to CLR types and back: Boolean to bool, Numeric to long and
 * String to string. Dictionary and List map to the open generic definitions Dictionary<,> and
 * List<>. Any type or enum value outside these five throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Engine.Activities.Parameters
{
    public static class ActivityParameterTypeConvert
    {
        public static ActivityParameterType FromSystemType(Type value)
        {
            // Matching uses exact Type equality, so only Int64 counts as Numeric. The generic
            // cases match only the open definitions, so a closed Dictionary<string, string> falls
            // through to the throw.
            if (value == typeof(Boolean))
            {
                return ActivityParameterType.Boolean;
            }
            else if (value == typeof(Int64))
            {
                return ActivityParameterType.Numeric;
            }
            else if (value == typeof(String))
            {
                return ActivityParameterType.String;
            }
            else if (value == typeof(Dictionary<,>))
            {
                return ActivityParameterType.Dictionary;
            }
            else if (value == typeof(List<>))
            {
                return ActivityParameterType.List;
            }

            throw new InvalidOperationException();
        }

        public static Type ToSystemType(ActivityParameterType value)
        {
            switch (value)
            {
                case ActivityParameterType.Boolean:
                    return typeof(Boolean);
                case ActivityParameterType.Numeric:
                    return typeof(Int64);
                case ActivityParameterType.String:
                    return typeof(String);
                case ActivityParameterType.Dictionary:
                    return typeof(Dictionary<,>);
                case ActivityParameterType.List:
                    return typeof(List<>);
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}

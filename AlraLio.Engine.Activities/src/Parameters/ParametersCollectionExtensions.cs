/*
 * Reads the "TF.DebugMode" flag as a bool; a null collection counts as off.
 */
namespace AlraLio.Engine.Activities.Parameters
{
    public static class ParametersCollectionExtensions
    {
        public static bool IsDebugMode(this IParameterCollection parameters)
        {
            if (parameters == null)
                return false;
            return parameters.Get<bool>("TF.DebugMode");
        }
    }
}

/*
 * Reads the boolean parameter "TF.Http.UseCookiesContainer" from a parameter collection through
 * its typed Get method.
 */
using AlraLio.Engine.Activities.Parameters;

namespace AlraLio.Domain.Activities.Http.Engine
{
    public static class ParametersCollectionExtensions
    {
        public static bool UseCookiesContainer(this IParameterCollection parameters)
        {
            return parameters.Get<bool>("TF.Http.UseCookiesContainer");
        }
    }
}

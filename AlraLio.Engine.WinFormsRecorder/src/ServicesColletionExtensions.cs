/*
 * Registers the script recorder's services by calling AddWinFormsEngine and returning whatever it
 * returns.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.WinForms;

namespace AlraLio.Engine.WinFormsRecorder
{
    public static class ServicesColletionExtensions
    {
        public static IServiceCollection AddScriptRecorder(this IServiceCollection services)
        {
            return services.AddWinFormsEngine();
        }
    }
}

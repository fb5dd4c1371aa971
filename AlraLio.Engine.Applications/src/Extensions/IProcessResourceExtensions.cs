/*
 * Adds a WaitProcess extension that blocks until the process exits, by delegating to its
 * WaitForExit.
 */
namespace AlraLio.Engine.Applications.Extensions
{
    public static class IProcessResourceExtensions
    {
        public static void WaitProcess(this IProcessResource processResource)
        {
            processResource.WaitForExit();
        }
    }
}

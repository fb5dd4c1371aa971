using System.Reflection;

namespace AlraLio.Abstractions.Extensions
{
    public static class AssemblyExtensions
    {
        /// <summary>The assembly's version as text ("1.2.3.4"), the form the Host reports its own version in.</summary>
        public static string GetAssemblyVersion(this Assembly assembly) => assembly.GetName().Version.ToString();
    }
}

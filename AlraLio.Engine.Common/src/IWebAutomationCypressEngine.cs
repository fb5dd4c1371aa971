/*
 * Declares one yes/no check that takes a product version string.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
    public interface IWebAutomationCypressEngine : IAlraLioEngine
    {        
        bool IsCypressExecutableInProductVersion(string productVersion);

    }
}

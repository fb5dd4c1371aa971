using System.Collections.Generic;

namespace AlraLio.Engine.Activities.Environments
{
    /// <summary>
    /// Read-only key lookup of settings, plus a separately writable Custom map.
    /// </summary>
    public interface IEnvironmentSettings : IReadOnlyDictionary<string, string>
    {
        string WorkDirectory { get; }
        IDictionary<string, string> Custom { get; }
    }
}

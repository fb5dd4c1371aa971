/*
 * Handle to a created alias, identified by its file path and alias name, and disposable.
 */
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Rm
{
    public interface IAliasResource : IDisposableResource<IAliasResource>
    {
        string FilePath { get; }
        string Name { get; }
    }
}

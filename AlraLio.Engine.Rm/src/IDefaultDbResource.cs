/*
 * Disposable handle to a host exe config's default database value, noting whether one exists.
 */
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Rm
{
    public interface IDefaultDbResource : IDisposableResource<IDefaultDbResource>
    {
        string RMHostExeConfigPath { get; }
        string Value { get; }
        bool HasDefaultDb { get; }
    }
}

/*
 * Describes a service started by the manager, exposing its name, its start input and a stop call.
 */
namespace AlraLio.Engine.Applications
{
    public interface IServiceResource
    {
        string ServiceName { get; }
        IStartServiceInput StartParams { get; }
        void Stop();
    }
}

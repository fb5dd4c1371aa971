/*
 * Fluent contract for an executable's .config file: chained With calls collect settings and Build
 * writes them to a path.
 */
namespace AlraLio.Engine.Rm.Builders
{
    public interface IRMExeConfigBuilder
    {
        IRMExeConfigBuilder WithPort(int port);

        IRMExeConfigBuilder WithHost(string host);

        IRMExeConfigBuilder WithCustom<T>(string key, T value);

        void Build(string filePath);
    }
}

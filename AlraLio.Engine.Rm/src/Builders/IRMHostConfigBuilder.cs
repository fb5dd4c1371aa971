/*
 * Fluent contract for a host .config file, with toggles for notify servers, invariant web-service
 * culture and three port keys, finished by Build writing to a path.
 */
namespace AlraLio.Engine.Rm.Builders
{
    public interface IRMHostConfigBuilder
    {
        IRMHostConfigBuilder WithEnableNotifyServerFalse();

        IRMHostConfigBuilder WithEnableNotifyServerTrue();

        IRMHostConfigBuilder WithWebServiceCultureAsInvariant();

        IRMHostConfigBuilder WithPort(int port);

        IRMHostConfigBuilder WithApiPort(int port);

        IRMHostConfigBuilder WithHttpPort(int port);

        /// <summary>
        /// Adds or overwrites an arbitrary appSettings key.
        /// </summary>
        IRMHostConfigBuilder WithCustom<T>(string key, T value);

        void Build(string filePath);
    }
}

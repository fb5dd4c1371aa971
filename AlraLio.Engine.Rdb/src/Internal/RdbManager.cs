/*
 * Routes each connection, connection-string and restore request to a provider-specific manager
 * chosen by the input's Provider value. The concrete manager type comes from a static map shared
 * by all instances and is resolved from the service provider on every call, so its lifetime
 * follows its registration there.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace AlraLio.Engine.Rdb.Internal
{
    /// <inheritdoc />
    public class RdbManager : IRdbManager
    {
        private readonly IServiceProvider _services;

        /// <summary>
        /// Only SqlServer and Oracle are mapped; any other provider makes GetManager throw
        /// NotSupportedException.
        /// </summary>
        private static readonly Dictionary<RdbProvider, Type> _providersMap
            = new Dictionary<RdbProvider, Type>
            {
                { RdbProvider.SqlServer, typeof(SqlServerManager) },
                { RdbProvider.Oracle, typeof(OracleManager) }
            };

        public RdbManager(IServiceProvider services)
            => _services = services ?? throw new ArgumentNullException(nameof(services));

        public string GetServerConnectionString(IRdbProviderConnectInput input)
        {
            return GetManager(input.Provider).GetServerConnectionString(input);
        }

        public IRdbConnectionResource Connect(IRdbConnectInput input)
        {
            return GetManager(input.Provider).Connect(input);
        }

        public IRdbDatabaseConnectionResource CreateDatabaseConnection(IRdbProviderConnectInput input)
        {
            return GetManager(input.Provider).CreateDatabaseConnection(input);
        }

        public string GetDatabaseConnectionString(IRdbProviderConnectInput input)
        {
            return GetManager(input.Provider).GetDatabaseConnectionString(input);
        }

        public IRdbRestoredDatabaseResource Restore(IRdbRestoreInput input, CancellationToken cancellationToken)
        {
            return GetManager(input.Provider).Restore(input, cancellationToken);
        }

        private IRdbManager GetManager(RdbProvider provider)
        {
            if (!_providersMap.ContainsKey(provider))
                throw new NotSupportedException($"{GetType().FullName} does not contains a map definition for {provider}");

            // The resolved service is cast with as, so a type that is not registered or does not
            // implement IRdbManager yields null here.
            return _services.GetService(_providersMap[provider]) as IRdbManager;
        }
    }
}

/*
 * Fills an OracleProviderCredential field by field for
 * DatabaseCredentialBuilder.WithOracleCredential. Each setter assigns the value as given, with no
 * checks, and returns the Oracle-specific interface so more Oracle setters can be chained. The
 * required and length rules exist only as attributes on the entity.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Builders
{
    public class OracleProviderCredentialBuilder
        : DatabaseProviderCredentialBuilder<OracleProviderCredential>,
          IOracleProviderCredentialBuilder
    {
        public OracleProviderCredentialBuilder(IEntityBuilderServices<OracleProviderCredential> services)
            : base(services)
        {
        }

        /// <summary>
        /// Every setter writes to the same Instance, so a repeated call overwrites the earlier
        /// value, and a null argument is stored unchanged.
        /// </summary>
        public IOracleProviderCredentialBuilder WithServiceName(string serviceName)
        {
            Instance.ServiceName = serviceName;
            return this;
        }

        /// <summary>
        /// PluggableName is the one Oracle field without a Required attribute, so passing null here
        /// still passes entity validation.
        /// </summary>
        public IOracleProviderCredentialBuilder WithPluggableName(string pluggableName)
        {
            Instance.PluggableName = pluggableName;
            return this;
        }

        public IOracleProviderCredentialBuilder WithSysdbaUsername(string sysdbaUsername)
        {
            Instance.SysdbaUsername = sysdbaUsername;
            return this;
        }

        public IOracleProviderCredentialBuilder WithSysdbaPassword(string sysdbaPassword)
        {
            Instance.SysdbaPassword = sysdbaPassword;
            return this;
        }

        public IOracleProviderCredentialBuilder WithPluggableUsername(string pluggableUsername)
        {
            Instance.PluggableUsername = pluggableUsername;
            return this;
        }

        public IOracleProviderCredentialBuilder WithPluggableUserPassword(string pluggableUserPassword)
        {
            Instance.PluggableUserPassword = pluggableUserPassword;
            return this;
        }
    }

}

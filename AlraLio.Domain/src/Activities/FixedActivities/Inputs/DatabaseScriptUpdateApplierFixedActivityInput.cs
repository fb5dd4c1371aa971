/*
 * Holds the run-time settings of the script update applier activity, with defaults drawn from its
 * own constants, and validates them in ThrowIfHasAnyInvalidParameter. The checks run in a fixed
 * order and stop at the first failure, so a caller learns of one problem per call. A freshly
 * created instance already passes every check except the alias one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Inputs
{
    public class DatabaseScriptUpdateApplierFixedActivityInput
    {
        public const int PRODUCTION_ENVIRONMENT_VALUE = 0;
        public const int STAGING_ENVIRONMENT_VALUE = 1;

        public const string DEFAULT_RM_HOST_DNS = "localhost";
        public const int DEFAULT_RM_HOST_PORT = 8051;

        public const string DEFAULT_DATABASE_USER = "rm";
        public const string DEFAULT_DATABASE_USER_PASSWORD = "rm";

        public const int MIN_WINDOWS_PORT = 1;
        public const int MAX_WINDOWS_PORT = 65535;

        [Required]
        public string Alias { get; set; }

        /// <summary>
        /// Checks alias, environment, host DNS, port, database user and password in that order.
        /// aliasResources is enumerated only when Alias is blank, because the &amp;&amp;
        /// short-circuits. A blank Alias with an empty sequence throws InvalidOperationException.
        /// </summary>
        public void ThrowIfHasAnyInvalidParameter(IEnumerable<IAliasResource> aliasResources)
        {
            if (string.IsNullOrWhiteSpace(Alias) && !aliasResources.Any())
            {
                throw new InvalidOperationException("É necessário informar um alias via parâmetro Name ou via recurso no projeto.");
            }

            // Only 0 (production) and 1 (staging) pass; for example Environment = 2 throws
            // ArgumentOutOfRangeException.
            if (Environment != PRODUCTION_ENVIRONMENT_VALUE && Environment != STAGING_ENVIRONMENT_VALUE)
            {
                throw new ArgumentOutOfRangeException("Ambiente informado inválido.");
            }

            if (string.IsNullOrWhiteSpace(HostDns))
            {
                throw new ArgumentNullException("DNS do host informado inválido.");
            }

            // The range is inclusive: 0 and 65536 throw, while 1, 8051 and 65535 pass.
            if (HostPort < MIN_WINDOWS_PORT || HostPort > MAX_WINDOWS_PORT)
            {
                throw new ArgumentOutOfRangeException("Ambiente informado inválido.");
            }

            if (string.IsNullOrWhiteSpace(DbUser))
            {
                throw new ArgumentNullException("Usuário de banco informado inválido.");
            }

            if (string.IsNullOrWhiteSpace(DbUserPassword))
            {
                throw new ArgumentNullException("Senha do usuário de banco informada inválido.");
            }
        }

        /// <summary>
        /// These initializers apply the same constants that the activity's attributes declare as
        /// defaults, so an unset property ends up equal to the advertised default.
        /// </summary>
        public int Environment { get; set; } = STAGING_ENVIRONMENT_VALUE;

        public string HostDns { get; set; } = DEFAULT_RM_HOST_DNS;

        public int HostPort { get; set; } = DEFAULT_RM_HOST_PORT;

        public string DbUser { get; set; } = DEFAULT_DATABASE_USER;

        public string DbUserPassword { get; set; } = DEFAULT_DATABASE_USER_PASSWORD;
    }
}

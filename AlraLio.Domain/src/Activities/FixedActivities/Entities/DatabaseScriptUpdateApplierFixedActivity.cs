/*
 * Declares, through attributes only, the fixed activity that checks a database for pending scripts
 * and applies them. Its parameter defaults are the constants of
 * DatabaseScriptUpdateApplierFixedActivityInput, so the declared defaults and the input's initial
 * property values are the same values. Its single resource dependency is on an alias resource.
 */
using AlraLio.Domain.Activities.FixedActivities.Inputs;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Entities
{
    /// <summary>
    /// Alias has no default and no Required flag here. ThrowIfHasAnyInvalidParameter rejects a
    /// blank alias only when no alias resource is present. Environment defaults to 1
    /// (STAGING_ENVIRONMENT_VALUE), HostPort to 8051 and HostDns to "localhost".
    /// </summary>
    [ActivityStringParameter("Alias", "Nome do alias")]
    [ActivityStringParameter("DbUser", "Usuário do banco de dados", DefaultValue = DatabaseScriptUpdateApplierFixedActivityInput.DEFAULT_DATABASE_USER)]
    [ActivityStringParameter("DbUserPassword", "Senha do usuário do banco de dados", DefaultValue = DatabaseScriptUpdateApplierFixedActivityInput.DEFAULT_DATABASE_USER_PASSWORD)]
    [ActivityNumericParameter("Environment", "Código do ambiente. 0 = Produção | 1 = Homologação", DefaultValue = DatabaseScriptUpdateApplierFixedActivityInput.STAGING_ENVIRONMENT_VALUE)]
    [ActivityNumericParameter("HostPort", "Porta do host. ex: 8051", DefaultValue = DatabaseScriptUpdateApplierFixedActivityInput.DEFAULT_RM_HOST_PORT)]
    [ActivityStringParameter("HostDns", "Dns do host. ex: localhost ou 192.168.0.1", DefaultValue = DatabaseScriptUpdateApplierFixedActivityInput.DEFAULT_RM_HOST_DNS)]

    [ActivityResourceDependency(typeof(IAliasResource), "Recurso de alias", false)]

    [ActivityType("FixedActivity.DatabaseScriptUpdateApplier", "Aplica Atualizador de Scripts")]
    [ActivityGroup("Rm.Activities", "Atividades RM")]
    [FixedActivityDisplayName("Aplica Atualizador de Scripts")]
    [FixedActivityDescription("Verifica se sua base de dados possui scripts pendentes e se houver os aplica.")]
    [FixedActivityVersion("1")]
    [FixedActivity]
    public class DatabaseScriptUpdateApplierFixedActivity : FixedActivity
    {

    }
}

/*
 * Declares the fixed activity that builds RM alias configurations, using attributes only and no
 * members. The attributes give seven required string parameters and a dependency on a database
 * connection resource. They also name the alias resource it provides under the key "rm-alias", and
 * carry the metadata that CreateRmAliasFixedActivitySynchronizer reads by reflection.
 */
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Entities
{
    /// <summary>
    /// The behavior of this type is carried entirely by these attributes. The synchronizer fetches
    /// the display name, description, version and ActivityType attributes with First(), so removing
    /// any of those four makes its Sync throw.
    /// </summary>
    [ActivityStringParameter("Alias", "Nome do alias", Required = true)]
    [ActivityStringParameter("DbProvider", "provider utilizado pelo RM (ex: SqlClient)", Required = true)]
    [ActivityStringParameter("DbType", "Tipo da base (ex: SqlServer)", Required = true)]
    [ActivityStringParameter("DbName", "Nome da base (ex: BaseTeste)", Required = true)]
    [ActivityStringParameter("DbServer", "Nome do servidor (ex: db-server.example\\SQL2014)", Required = true)]
    [ActivityStringParameter("Username", "Nome de usuário para acesso", Required = true)]
    [ActivityStringParameter("Password", "Senha de acesso à base ", Required = true)]

    [ActivityResourceDependency(typeof(IRdbDatabaseConnectionResource), "Recurso de conexão a banco", true)]
    [ActivityResourceProvider(typeof(IAliasResource), "Recurso de alias", "rm-alias")]

    [ActivityType("FixedActivity.CreateRmAlias", "Cria alias RM")]
    [ActivityGroup("Rm.Activities", "Atividades RM")]
    [FixedActivityDisplayName("Cria alias RM")]
    [FixedActivityDescription("Cria um ou mais configurações de alias para execução do RM. Uma configuração é criada para cada recurso de banco encontrado e também mais uma é criada caso sejam informados os parametros para atividade no momento da execução ou pelo projeto.")]
    [FixedActivityVersion("1")]
    [FixedActivity]
    public class CreateRmAliasFixedActivity : FixedActivity
    {
    }
}

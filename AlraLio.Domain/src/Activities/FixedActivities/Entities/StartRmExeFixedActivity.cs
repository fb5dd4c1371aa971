/*
 * Declares the metadata for an activity that launches RM.exe. The attributes register its display
 * name, group, type key and login parameters, require an alias resource, and provide a process
 * resource named "rmExe-process". The class itself adds no members.
 */
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Applications;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Entities
{
    [FixedActivity]
    [FixedActivityDisplayName("Inicia RM.exe")]
    [FixedActivityDescription("Inicia o processo do RM.exe")]
    [FixedActivityVersion("1")]
    [ActivityGroup("Rm.Activities", "Atividades RM")]
    [ActivityType("FixedActivity.StartRmExe", "Inicia RM.exe")]
    [ActivityNumericParameter("Timeout", "Timeout para a inicializaçao", defaultValue: 6 * 60)]
    [ActivityDictionaryParameter("AppSettings", "Configurações a serem inseridas na seção appSettings do config")]
    [ActivityStringParameter("Usuario", "Usuário para login", DefaultValue = "mestre")]
    [ActivityStringParameter("Senha", "Senha para login", DefaultValue = "valrelin")]
    [ActivityStringParameter("Alias", "Nome do alias para login", DefaultValue = "")]
    [ActivityResourceDependency(typeof(IAliasResource), description: "Recurso de alias")]
    [ActivityResourceProvider(typeof(IProcessResource), description: "Recurso resultado da inicialização de um processo", "rmExe-process")]
    public class StartRmExeFixedActivity : FixedActivity
    {
    }
}

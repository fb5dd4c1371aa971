/*
 * Declares the metadata for an activity that launches RM.Host.exe. It takes a timeout, appSettings
 * entries and process arguments, and depends on an alias resource. It provides two resources: a
 * process named "rmHostExe-process" and the environment's DefaultDb named "rmHostDefaultDb". The
 * class body adds nothing.
 */
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Applications;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rm;

namespace AlraLio.Domain.Activities.FixedActivities.Entities
{
    [FixedActivity]
    [FixedActivityDisplayName("Inicia RM.Host.exe")]
    [FixedActivityDescription("Inicia o processo do RM.Host.exe")]
    [FixedActivityVersion("1")]
    [ActivityGroup("Rm.Activities", "Atividades RM")]
    [ActivityType("FixedActivity.StartRmHost", "Inicia RM.Host")]
    [ActivityNumericParameter("Timeout", "Timeout para a inicializaçao", defaultValue : 6 * 60)]
    [ActivityDictionaryParameter("AppSettings", "Configurações a serem inseridas na seção appSettings do config")]
    [ActivityStringParameter("ProcessArguments", "Argumentos a serem passados para o processo do RM.Host.exe", DefaultValue = "")]
    [ActivityResourceDependency(typeof(IAliasResource), description: "Recurso de alias")]
    [ActivityResourceProvider(typeof(IProcessResource), description: "Recurso resultado da inicialização de um serviço", "rmHostExe-process")]
    [ActivityResourceProvider(typeof(IDefaultDbResource), description: "Recurso do DefaultDb configurado no ambiente", "rmHostDefaultDb")]
    public class StartRmHostFixedActivity : FixedActivity
    {
    }
}

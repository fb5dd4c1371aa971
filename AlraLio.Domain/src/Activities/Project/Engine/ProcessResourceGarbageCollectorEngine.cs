/*
 * Frees a process resource held by a graph project. Dispose kills the process, then adds a stage
 * naming the process and its Pid at the status's current step.
 */
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Applications;

namespace AlraLio.Domain.Activities.Project.Engine
{
    public class ProcessResourceGarbageCollectorEngine : IResourceGarbageCollectorEngine<IProcessResource>
    {
        public void Dispose(IActivityContext<GraphProjectActivity> context, object resource)
        {
            var processResource = resource as IProcessResource;
            processResource.Kill();
            context.Status.AddStage(context.Status.CurrentStep, $"Processo {processResource.ProcessName}({processResource.Pid}) finalizado com sucesso.");
        }
    }
}

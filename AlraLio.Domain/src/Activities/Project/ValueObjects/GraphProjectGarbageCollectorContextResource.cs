using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Domain.Activities.Project.ValueObjects
{
    /// <summary>
    /// Objeto de recurso para coleta de lixo do projeto.
    /// </summary>
    public class GraphProjectGarbageCollectorContextResource
    {
        /// <summary>
        /// Recurso do contexto da atividade.
        /// </summary>
        public IResource ContextResource { get; private set; }
        /// <summary>
        /// Recurso do projeto de destruição.
        /// </summary>
        public GraphProjectGarbageCollectorResource GarbageCollectorResource { get; private set; }

        /// <summary>
        /// Inicia uma nova instancia do objeto <see cref="GraphProjectGarbageCollectorContextResource"/>.
        /// </summary>
        /// <param name="resource"> Recurso do contexto da atividade. </param>
        /// <param name="garbageCollectorResource"> Recurso do projeto de destruição. </param>
        public GraphProjectGarbageCollectorContextResource(IResource resource, GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            // Pairs a context resource with its cleanup definition. A null definition means the
            // resource was not tagged for cleanup, and the project's IgnoreResultOnResourcesFinish
            // flag then decides whether a cleanup failure only alerts.
            ContextResource = resource;
            GarbageCollectorResource = garbageCollectorResource;
        }
    }
}

/*
 * Exposes read queries for graph project activities under the "graphProject" key of its attribute.
 * All resolving comes from the generic ActivityQuery base, which is given the injected query
 * services.
 */
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Projects.Types;

namespace AlraLio.Host.Services.Activities.Projects
{
    [ActivityQuery("graphProject", "Atividades de projeto em grafo")]
    internal class GraphProjectActivityQuery : ActivityQuery<GraphProjectActivity, GraphProjectActivityType>
    {
        public GraphProjectActivityQuery(IActivityQueryServices<GraphProjectActivity> services) : base(services){}
    }
}

/*
 * Links an entity to its GraphProjectActivity through ProjectId.
 */
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Contracts
{
    public interface IGraphProjectRelated
    {
        long ProjectId { get; set; }
        GraphProjectActivity Project { get; set; }
    }
}

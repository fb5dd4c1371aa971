/*
 * Loads, asynchronously, the graph project node entities that match a list of project selections.
 * These are the same node type the project export mappers take.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Export.Project.Contracts
{
    public interface IGraphProjectQuerier
    {
        Task<List<GraphProjectNode>> GetProjectEntitiesAsync(List<ProjectSelectionInput> projectSelections);
    }
}

/*
 * Contract for asynchronously loading one entity related to a graph project by its Guid uid.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal interface IGraphProjectEntityLoader<T> where T: GraphProjectRelatedEntity
    {
        Task<T> LoadByUidAsync(Guid uid);
    }
}

/*
 * Converts a list of graph project nodes into a sequence of ExportProjectOutput objects, the type
 * that the import serializer reads and writes.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Domain.Activities.Project.Entities;
using System.Collections.Generic;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IGraphProjectActivityMapper
    {
        IEnumerable<ExportProjectOutput> MapEntitiesToExport(List<GraphProjectNode> entities);
    }
}

/*
 * Turns a group of graph project nodes into the list of activity DTOs.
 */
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Domain.Activities.Project.Entities;
using System.Collections.Generic;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IActivityMapper
    {
        List<ActivityDto> BuildActivities(IEnumerable<GraphProjectNode> group);
    }
}

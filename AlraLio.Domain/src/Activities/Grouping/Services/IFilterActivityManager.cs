/*
 * Manager for FilterActivity entities that also fetches a filter's result. FetchResult is
 * synchronous and FetchResultAsync returns a Task.
 */
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Grouping.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.ValueObjects;
using System.Threading.Tasks;

namespace AlraLio.Domain.Activities.Grouping.Services
{
    public interface IFilterActivityManager : IManager<FilterActivity, FilterActivityBuilder>
    {
        FilterResult FetchResult(FilterActivity instance);
		Task<FilterResult> FetchResultAsync(FilterActivity instance);
    }
}

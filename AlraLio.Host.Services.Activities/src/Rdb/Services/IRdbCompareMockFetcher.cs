/*
 * Contract for asynchronously fetching an Rdb compare mock from a RdbCompareGetMockInput.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Activities.Rdb.Inputs;

namespace AlraLio.Host.Services.Activities.Rdb.Services
{
    public interface IRdbCompareMockFetcher
    {
        Task<RdbCompareMockDto> GetMockAsync(RdbCompareGetMockInput input);
    }
}

/*
 * Declares an asynchronous operation that applies the changes carried by a GraphProjectModifyInput
 * and returns no result.
 */
using AlraLio.Host.Services.Rest.Import.Inputs;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IGraphProjectInputModifier
    {
        Task ApplyChangesAsync(GraphProjectModifyInput input);
    }
}

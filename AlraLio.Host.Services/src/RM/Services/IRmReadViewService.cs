/*
 * Declares a single async call that returns a read view as a string.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmReadViewService
    {
        Task<string> GetReadView(HostReadViewInput input);
    }
}

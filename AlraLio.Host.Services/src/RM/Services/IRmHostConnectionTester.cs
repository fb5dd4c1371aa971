/*
 * Declares an async connection test with no result value. The outcome shows only as completion or
 * a thrown exception.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmHostConnectionTester
    {
        Task Test(HostTestRmHostConnectionInput input);
    }
}

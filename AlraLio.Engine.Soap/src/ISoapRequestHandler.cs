/*
 * Transport-neutral contract that sends SOAP input and returns the reply document.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.Soap
{
    public interface ISoapRequestHandler
    {
        Task<ISoapResponseResource> ExecuteAsync(ISoapRequestInput input);
    }
}

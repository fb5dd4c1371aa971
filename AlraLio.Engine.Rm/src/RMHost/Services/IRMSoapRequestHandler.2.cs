/*
 * Sends a SOAP request to the RM host and returns the response text.
 */
using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Inputs;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public interface IRMSoapRequestHandler
    {
        Task<string> ExecuteAsync(RMSoapRequestInput input);
    }
}

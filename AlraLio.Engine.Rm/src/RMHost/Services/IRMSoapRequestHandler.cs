using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Represents a handler for RM SOAP messages.
    /// </summary>
    public interface IRMSoapRequestHandler
    {
        #region Public methods

        /// <summary>
        /// Executes a RM SOAP request.
        /// </summary>        
        Task<string> ExecuteAsync(RMSoapRequestInput input);

        #endregion
    }
}

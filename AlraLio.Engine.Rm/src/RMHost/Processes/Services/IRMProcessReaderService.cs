using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Outputs;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    /// <summary>
    /// Represents a service for executing methods of RM SyncJobWS, which need to use the GetJobParams method to obtain the processes parameter XML.
    /// </summary>
    public interface IRMProcessReaderService
    {
        #region Public methods
        /// <summary>
        /// Executes a SOAP request to the RM SyncJobWS and returns the process parameters XML.
        /// </summary>        
        Task<string> GetProcessParamsProcXmlAsync(GetProcessParamsProcXmlInput input);
        #endregion
    }
}

/*
 * Fluent builder for process requests: run with XML parameters or fetch job parameters, then build
 * the host request.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Rm.RMHost.Outputs;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;

namespace AlraLio.Engine.Rm.RMHost.Builders
{
    public interface IRMProcessRequestBuilder : IRMRequestBuilder, IBuilder<RMHostRequest>
    {
        IRMProcessRequestBuilder ExecuteWithXmlParams(RMHostExecuteProcessRequestInput input);
        IRMProcessRequestBuilder GetJobParams(RMHostGetJobParamsRequestInput input);
    }
}

/*
 * Base for RM host request builders; BuildWithPlaceholders returns a new result object of any
 * IRmXmlResultDto type.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Builders
{
    public interface IRMRequestBuilder : IBuilder<RMHostRequest>
    {
        T BuildWithPlaceholders<T>() where T : IRmXmlResultDto, new();
    }
}

/*
 * Base for process inputs, where the builder normalizes RMHostUrl to end in one slash.
 */
namespace AlraLio.Engine.Rm.RMHost.Processes.Inputs;

public abstract class RmProcessRequestInput
{
    public string RMHostUrl { get; set; }
}

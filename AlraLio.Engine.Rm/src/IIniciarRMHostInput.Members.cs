/*
 * Adds raw process arguments to the shared startup input for the host.
 */
namespace AlraLio.Engine.Rm
{
    public partial interface IIniciarRMHostInput : IIniciarRMInput
    {
        string ProcessArguments { get; set; }
    }
}

/*
 * Host service startup input: whether to close running apps first, plus a list of custom services
 * to start.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rm
{
    public partial interface IIniciarRMHostServiceInput : IIniciarRMHostInput
    {
        bool CloseCurrentApps { get; set; }
        List<ICustomServiceInput> CustomServices { get; set; }
    }
}

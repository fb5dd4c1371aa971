/*
 * Base startup input shared by the startup variants: a timeout and appSettings key/value pairs.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rm
{
    public interface IIniciarRMInput
    {
        int Timeout { get; set; }
        Dictionary<string, string> AppSettings { get; set; }
    }
}

/*
 * Describes an extra service to start: its file, service name and appSettings entries keyed by
 * setting name.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rm
{
    public interface ICustomServiceInput
    {
        string FileName { get; set; }
        string ServiceName { get; set; }
        Dictionary<string, string> AppSettings { get; set; }
    }
}

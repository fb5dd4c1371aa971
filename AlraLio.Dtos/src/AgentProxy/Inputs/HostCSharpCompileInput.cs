/*
 * Request payload naming a server, the C# source text to compile, and the assembly references to
 * compile it against.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.AgentProxy.Inputs
{
    public class HostCSharpCompileInput
    {
        public string ServerName { get; set; }

        public string Source { get; set; }

        public ICollection<ProxyCSharpAssemblyReferenceDto> References { get; set; }
    }
}

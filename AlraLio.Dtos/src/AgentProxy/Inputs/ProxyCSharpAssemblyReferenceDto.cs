/*
 * Identifies an assembly reference by its path and full name.
 */
namespace AlraLio.Dtos.AgentProxy.Inputs
{
    public class ProxyCSharpAssemblyReferenceDto
    {
        public string Path { get; set; }
        public string FullName { get; set; }
    }
}

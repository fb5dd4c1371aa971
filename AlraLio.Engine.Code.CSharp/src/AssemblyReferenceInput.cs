/*
 * Describes one assembly reference by its full name and its file path.
 */
namespace AlraLio.Engine.Code.CSharp
{
    public class AssemblyReferenceInput : IAssemblyReferenceInput
    {
        public string FullName { get; set; }
        public string Path { get; set; }
    }
}

/*
 * Carries an assembly reference as a path string and a full-name string.
 */
namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class AssemblyReferenceDto
    {
        public string Path { get; set; }

        public string FullName { get; set; }
    }
}

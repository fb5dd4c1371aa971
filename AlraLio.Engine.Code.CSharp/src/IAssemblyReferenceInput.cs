/*
 * The contract for one assembly reference, given by full name and path.
 */
namespace AlraLio.Engine.Code.CSharp
{
    public interface IAssemblyReferenceInput
    {
        string FullName { get; set; }
        string Path { get; set; }
    }
}

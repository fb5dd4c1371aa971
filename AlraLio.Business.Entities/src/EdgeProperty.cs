/*
 * Holds C# code text attached to one test project edge.
 */
namespace AlraLio.Business.Entities
{
    public class EdgeProperty
    {
        public int Id { get; set; }

        public string CSharpCode { get; set; }

        public TestProjectEdge TestProjectEdge { get; set; }
    }
}

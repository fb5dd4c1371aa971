/*
 * Per-node settings for a test project node: whether to ignore its result, and a JSON resource
 * string.
 */
namespace AlraLio.Business.Entities
{
    public class NodeProperty
    {
        public int Id { get; set; }
        public bool IgnoreResult { get; set; }
        public string JsonResource { get; set; }        

        public TestProjectNode TestProjectNode { get; set; }

    }
}

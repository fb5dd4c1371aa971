/*
 * Assembly reference given by a path and a full name.
 */
namespace AlraLio.Business.Entities
{
    public class ReferenceAssembly
    {
        public int ReferenceAssemblyId { get; set; }
        public string Path { get; set; }
        public string FullName { get; set; }
    }
}

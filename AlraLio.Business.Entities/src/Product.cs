/*
 * Product with a code, a description and a TfsPath.
 */
namespace AlraLio.Business.Entities
{
    public class Product
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string TfsPath { get; set; }
    }
}

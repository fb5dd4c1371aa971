/*
 * Test category with an id and a name.
 */
namespace AlraLio.Business.Entities
{
    public class TestCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

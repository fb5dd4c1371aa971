/*
 * One test case step: the owning test case id, a description, and its position number.
 */
namespace AlraLio.Dtos.TestCases
{
    public class TestCaseStepDto
    {
        public long TestCaseId { get; set; }
        public string Description { get; set; }
        public int Order { get; set; }
    }
}

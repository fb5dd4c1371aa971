/*
 * Test case criticality levels; Low is zero, so it is the default.
 */
namespace AlraLio.Domain.TestCases.ValueObjects
{
    public enum Criticality
    {
        Low,
        Medium,
        High
    }
}

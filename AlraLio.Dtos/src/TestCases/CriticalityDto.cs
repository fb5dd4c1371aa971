/*
 * Low is zero, so an unset value defaults to Low. The numbers rise from Low to High.
 */
namespace AlraLio.Dtos.TestCases
{
    public enum CriticalityDto
    {
        Low = 0,
        Medium = 1,
        High = 2,
    }
}

/*
 * Wraps one WinFormActionEnum; an unset value reads as Click, which is 0.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class WinFormActionBaseDataDto
    {
        public WinFormActionEnum WinFormAction { get; set; }
    }
}

/*
 * Timer strategy for DTOs: Static or Random.
 */
namespace AlraLio.Domain.Activities.WinForms.Dtos
{
    public enum WinFormsTimerStrategyDto
    {
        Static,
        Random,
    }
}

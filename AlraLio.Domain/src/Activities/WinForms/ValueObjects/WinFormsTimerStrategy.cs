namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// The strategy.
    /// </summary>
    public enum WinFormsTimerStrategy
    {
        /// <summary>
        /// Must keep the same members, in the same order, as WinFormsTimerStrategyDto.
        /// </summary>
        Static,
        Random,
    }
}

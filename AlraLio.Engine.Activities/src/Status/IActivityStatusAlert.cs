namespace AlraLio.Engine.Activities.Status
{
    /// <summary>
    /// An alert carries the same step, message and timestamp as a stage.
    /// </summary>
    public interface IActivityStatusAlert : IActivityStatusStage
    {
    }
}

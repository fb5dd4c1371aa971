namespace AlraLio.Engine.Activities
{
    /// <summary>
    /// Runs one activity type inside its prepared context.
    /// </summary>
    public interface IActivityEngine<T>
        where T : IActivity
    {
        void Execute(IActivityContext<T> context);
    }
}

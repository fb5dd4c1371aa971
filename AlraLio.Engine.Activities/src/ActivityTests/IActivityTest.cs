namespace AlraLio.Engine.Activities.ActivityTests
{
    /// <summary>
    /// Values start at 1, so the default 0 matches no flag.
    /// </summary>
    public enum ActivityTestResultFlag
    {
        Success = 1,
        Error = 2,
        Skipped = 3
    }

    public interface IActivityTestResult
    {
        ActivityTestResultFlag Result { get; }
        bool IsSuccess { get; }
        string Description { get; }
        string DataJson { get; }
    }
}

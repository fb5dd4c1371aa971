namespace AlraLio.Engine.Activities.Parameters
{
    /// <summary>
    /// Reserved parameter names set by the engine rather than by an activity.
    /// </summary>
    public static class ActivitySystemParameters
    {
        public const string DEBUG_MODE = "TF.DebugMode";
    }
}

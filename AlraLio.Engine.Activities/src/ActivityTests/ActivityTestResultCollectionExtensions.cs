namespace AlraLio.Engine.Activities.ActivityTests
{
    public static class ActivityTestResultCollectionExtensions
    {
        /// <summary>
        /// Maps a boolean outcome to Success or Error; Skipped cannot be produced this way.
        /// </summary>
        public static IActivityTestResult Add(this IActivityTestResultCollection collection, bool isSuccess, string message, string dataJson = null)
        {
            if (isSuccess)
                return collection.AddSuccess(message, dataJson);

            return collection.AddError(message, dataJson);
        }
    }
}

namespace AlraLio
{
    public static class StringEllipsisExtensions
    {
        /// <summary>
        /// The value itself when it fits in <paramref name="maxLength"/> characters (null stays
        /// null); otherwise its start cut so that, with a trailing "...", it is maxLength long.
        /// </summary>
        public static string GetEllipsisSubStringWhenStringOverflows(this string value, int maxLength)
        {
            const string ellipsis = "...";

            if (value == null || value.Length <= maxLength)
                return value;

            return value.Substring(0, System.Math.Max(0, maxLength - ellipsis.Length)) + ellipsis;
        }
    }
}

/*
 * Builds dotted step numbers: a blank parent gives "1" and ignores the index; "1.2" with index 3
 * gives "1.2.3".
 */
namespace AlraLio.Report.Generator.Reports.Iterators
{
    public static class DeepLevelIterator
    {
        public static string NextChildren(string? deepLevel, int currentChildIndex)
        {
            if (string.IsNullOrWhiteSpace(deepLevel))
                return "1";

            return $"{deepLevel}.{currentChildIndex}";
        }
    }
}

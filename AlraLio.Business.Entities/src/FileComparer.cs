/*
 * Activity that compares two paths by the chosen comparer type. It can also take a folder search
 * pattern.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class FileComparer : ActivityEntityBase
    {
        public string Path1 { get; set; }
        public string Path2 { get; set; }
        public ComparerTypeEnum ComparerType { get; set; }
        public string FolderSearchPattern { get; set; }
    }
}

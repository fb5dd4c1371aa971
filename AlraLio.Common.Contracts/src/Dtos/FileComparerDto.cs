/*
 * File compare activity: two paths, the compare type, and a search pattern used for folders.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class FileComparerDto : ActivityEntityBaseDto
    {
        [DataMember(Order = 3)]
        public string Path1 { get; set; }

        [DataMember(Order = 3)]
        public string Path2 { get; set; }

        [DataMember(Order = 3)]
        public ComparerTypeEnum ComparerType { get; set; }

        [DataMember(Order = 3)]
        public string FolderSearchPattern { get; set; }
    }
}

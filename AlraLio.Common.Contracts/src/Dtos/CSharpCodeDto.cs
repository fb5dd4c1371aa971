/*
 * C# code activity with its source, a rating, a creator name and the referenced assemblies.
 * ReferenceAssemblyDto has no DataContract attribute, so its DataMember settings do not control
 * how it is serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class CSharpCodeDto : ActivityEntityBaseDto
    {
        [DataMember(Order = 3)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public int RatingValue { get; set; }

        [DataMember(Order = 3)]
        public string CreatedBy { get; set; }

        [DataMember(Order = 3)]
        public ICollection<ReferenceAssemblyDto> ReferenceAssemblies { get; set; }
    }


    public class ReferenceAssemblyDto
    {
        [DataMember(Order = 3)]
        public int ReferenceAssemblyId { get; set; }
        [DataMember(Order = 3)]
        public string Path { get; set; }
        [DataMember(Order = 3)]
        public string FullName { get; set; }
    }
}

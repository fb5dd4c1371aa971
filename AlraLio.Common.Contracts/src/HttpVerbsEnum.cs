/*
 * HTTP methods as flag bits from Get 1 to Options 64, so verbs combine, for example Get | Post is
 * 3, and HasFlag tests a single verb; no member is 0.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Verbos HTTP
    /// </summary>
    [System.Flags]
    [DataContract(Name= "HttpVerbsEnum")]
    public enum HttpVerbsEnum
    {
        [EnumMember]
        Get = 1,
        [EnumMember]
        Post = 1 << 1,
        [EnumMember]
        Put = 1 << 2,
        [EnumMember]
        Delete = 1 << 3,
        [EnumMember]
        Head = 1 << 4,
        [EnumMember]
        Patch = 1 << 5,
        [EnumMember]
        Options = 1 << 6
    }
}

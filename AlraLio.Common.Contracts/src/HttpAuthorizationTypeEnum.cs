/*
 * HTTP authorization scheme: Nenhum is implicitly 0, then Basic 1, Digest 2, OAuth1 4 and OAuth2
 * 8; no Flags attribute is applied.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name= "HttpAuthorizationTypeEnum")]
    public enum HttpAuthorizationTypeEnum
    {
        [EnumMember]
        Nenhum,
        [EnumMember]
        Basic = 1,
        [EnumMember]
        Digest = 1 << 1,
        [EnumMember]
        OAuth1 = 1 << 2,
        [EnumMember]
        OAuth2 = 1 << 3
    }
}

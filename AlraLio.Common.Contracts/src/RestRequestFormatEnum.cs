using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Formato do conteúdo da requisição
    /// </summary>
    [DataContract(Name= "RestRequestFormatEnum")]
    public enum RestRequestFormatEnum
    {
        [EnumMember]
        Json,
        [EnumMember]
        Xml
    }
}

using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Nao mexer na ordem dos objetos, pois foi utilizado conceito de ordem no Dto do serviço.
    /// </summary>
    [DataContract(Name = "AliasType")]
    public enum AliasTypeEnum
    {
        [EnumMember]
        Winform,
        [EnumMember]
        Web
    }
}

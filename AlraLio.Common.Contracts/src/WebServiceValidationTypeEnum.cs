/*
 * Validation kinds start at Contract 1, so OperationCall is 2; the separate assertion enum has
 * only CSharp, at 0.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContractAttribute]
    public enum WebServiceValidationTypeEnum
    {
        [EnumMember]
        Contract = 1,
        [EnumMember]
        OperationCall,
    }


    [DataContractAttribute(Name = "WebServiceAssertTypeEnum")]
    public enum WebServiceAssertTypeEnum
    {
        [EnumMember]
        CSharp
    }
}

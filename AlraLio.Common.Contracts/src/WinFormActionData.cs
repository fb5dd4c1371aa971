/*
 * An action aimed at one control, whose record may be any WinFormControlBaseData subtype.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    [KnownType(typeof(WinFormTypeTextActionData))]
    public class WinFormActionData : WinFormActionBaseData
    {
        [DataMember(Order = 3)]
        public WinFormControlBaseData WinFormControlBase { get; set; }
    }
}

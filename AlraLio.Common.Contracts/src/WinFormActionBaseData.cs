/*
 * Base record for WinForm actions, holding only which action to perform. Its KnownType list lets
 * the serializer carry any of the five listed subclasses through a member typed as this base.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    [KnownType(typeof(WinFormActionData))]
    [KnownType(typeof(StringParamActionData))]
    [KnownType(typeof(MessageBoxActionData))]
    [KnownType(typeof(WinFormCloseFormActionData))]
    [KnownType(typeof(WinFormOpenRMSActionData))]
    public class WinFormActionBaseData : DataContractBase
    {
        [DataMember(Order = 3)]
        public WinFormActionEnum WinFormAction { get; set; }
    }
}

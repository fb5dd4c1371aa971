/*
 * Lets data contracts keep unknown members across serialization round trips.
 */
using System.Runtime.Serialization;

namespace AlraLio.Core.ServiceModel
{
    [DataContract]
    public class DataContractBase : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}

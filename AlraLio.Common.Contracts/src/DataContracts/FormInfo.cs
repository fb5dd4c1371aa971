/*
 * Describes a form by name, text and index. All three members share Order 3, so the serializer
 * writes them alphabetically (Index, Name, Text) after the DataContractBase members.
 */
using System;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts.DataContracts
{
    [DataContract]
    public class FormInfo : DataContractBase
    {
        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Text { get; set; }

        [DataMember(Order = 3)]
        public int Index { get; set; }
    }
}

/*
 * An action that runs a named RMS action with key-value string parameters; both members are marked
 * Required for validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class WinFormOpenRMSActionData : WinFormActionBaseData
    {
        [DataMember(Order = 3)]
        [Required]
        public string RMSActionName { get; set; }

        [DataMember(Order = 3)]
        [Required]
        public IEnumerable<KeyValuePair<string, string>> RMSActionParameters { get; set; }
    }
}

/*
 * An action that closes the form named by FormName, which is marked Required for validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class WinFormCloseFormActionData : WinFormActionBaseData
    {
        [DataMember(Order = 3)]
        [Required]
        public string FormName { get; set; }
    }
}

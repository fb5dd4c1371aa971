/*
 * Adds to the base result the control record that an action produced. Each constructor passes its
 * arguments straight to the matching base constructor, so the result code, log and IsError behave
 * exactly as in the base type.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class WinFormActionResultWithData : WinFormActionResultBaseData
    {
        [DataMember(Order = 3)]
        public WinFormControlBaseData WinFormControlBaseData { get; set; }

        public WinFormActionResultWithData()
        {
        }

        public WinFormActionResultWithData(WinFormActionResultEnum winFormActionResult) : base(winFormActionResult)
        {
        }

        public WinFormActionResultWithData(string log) : base(log)
        {
        }

        public WinFormActionResultWithData(WinFormActionResultEnum winFormActionResult, string log)
            : base(winFormActionResult, log)
        {
        }
    }
}

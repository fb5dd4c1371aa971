/*
 * A WinForm action that carries the dialog box it works on.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class MessageBoxActionData : WinFormActionBaseData
    {
        [DataMember(Order = 3)]
        public DialogBoxData DialogBoxData { get; set; }
    }
}

/*
 * Dialog kind, serialized as MessageBoxType: MessageBox 0, FolderBrowserDialog 1, OpenFileDialog
 * 2, and SaveFileDialog set explicitly to 4.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name="MessageBoxType")]
    public enum MessageBoxTypeEnum
    {
        [EnumMember]
        MessageBox,
        [EnumMember]
        FolderBrowserDialog,
        [EnumMember]
        OpenFileDialog,
        [EnumMember]
        SaveFileDialog = 4
    }
}

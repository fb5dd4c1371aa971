/*
 * Holds one combo-box choice inside a table cell: its shown value and its position.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class ComboBoxCellData
    {
        [DataMember(Order = 3)]
        public string Value { get; set; }

        [DataMember(Order = 3)]
        public int Index { get; set; }
    }
}

/*
 * Describes one table cell as a control record: its row, the header control of its column, its
 * text value, and a list of combo-box choices.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    [KnownType(typeof(ComboBoxCellData))]
    public class TableCellControlData : WinFormControlBaseData
    {
        public TableCellControlData()
        {
        }

        public TableCellControlData(string onFormName) : base(onFormName)
        {
        }

        [DataMember(Order = 3)]
        public int RowNumber { get; set; }

        [DataMember(Order = 3)]
        public TableHeaderControlData TableHeaderControl { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }

        /// <summary>
        /// Unlike the lists on TableControlData, this one has no lazy default and stays null until
        /// it is assigned.
        /// </summary>
        [DataMember(Order = 3)]
        public List<ComboBoxCellData> CellComboValues { get; set; }
    }
}

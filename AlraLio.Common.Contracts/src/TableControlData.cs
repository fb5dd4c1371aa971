/*
 * Describes a table control as one record that holds its cells and its headers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class TableControlData : WinFormControlBaseData
    {
        private List<TableCellControlData> _autControlTableCells;
        private List<TableHeaderControlData> _autControlTableHeaders;

        public TableControlData(string onFormName) : base(onFormName)
        {
        }

        public TableControlData()
        {
        }

        /// <summary>
        /// The getter creates the list on first read, so code can add cells straight away without a
        /// null check. Assigning a list through the setter replaces the list entirely.
        /// </summary>
        [DataMember(Order = 3)]
        public List<TableCellControlData> ControlTableCells
        {
            get { return _autControlTableCells ?? (_autControlTableCells = new List<TableCellControlData>()); }
            set { _autControlTableCells = value; }
        }

        [DataMember(Order = 3)]
        public List<TableHeaderControlData> TableHeaderControls
        {
            // Uses the same lazy pattern for headers: after null is assigned, the next read
            // returns a fresh empty list.
            get { return _autControlTableHeaders ?? (_autControlTableHeaders = new List<TableHeaderControlData>()); }
            set { _autControlTableHeaders = value; }
        }
    }
}

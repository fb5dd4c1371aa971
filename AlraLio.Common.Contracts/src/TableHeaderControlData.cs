/*
 * Describes one table column header by its displayed text and its index.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class TableHeaderControlData : WinFormControlBaseData
    {
        public TableHeaderControlData()
        {
        }

        public TableHeaderControlData(string onFormName) : base(onFormName)
        {
        }

        [DataMember(Order = 3)]
        public string HeaderText { get; set; }

        [DataMember(Order = 3)]
        public int Index { get; set; }
    }
}

/*
 * Describes one list-box item as a control record. It adds to the shared control fields the item's
 * position, the name of the list box that owns it, and an untyped value.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class ListBoxItemData : WinFormControlBaseData
    {
        [DataMember(Order = 3)]
        public int Index { get; set; }

        [DataMember(Order = 3)]
        public string ListBoxParentName { get; set; }

        [DataMember(Order = 3)]
        public object Value { get; set; }

        public ListBoxItemData()
        {
        }

        public ListBoxItemData(string onFormName) : base(onFormName)
        {
        }

        /// <summary>
        /// Does not call the onFormName base constructor, so OnFormName stays null. Every item
        /// built here starts enabled and visible.
        /// </summary>
        public ListBoxItemData(string name, string text, string parent, string type, int index, object value)
        {
            Name = name;
            Enabled = true;
            Text = text;
            Visible = true;
            Parent = parent;
            Type = type;
            Index = index;
            Value = value;
        }
    }
}

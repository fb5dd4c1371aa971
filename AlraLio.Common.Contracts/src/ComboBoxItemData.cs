/*
 * Describes one combo-box item as a serializable control record. The static factory builds an item
 * that is enabled and visible, whose name and text are the same string.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class ComboBoxItemData : WinFormControlBaseData
    {
        [DataMember(Order = 3)] public int Index { get; set; }

        public ComboBoxItemData()
        {
        }

        public ComboBoxItemData(string onFormName) : base(onFormName)
        {
        }

        /// <summary>
        /// Passes an empty string to the base constructor, so OnFormName starts empty. Name and
        /// Text both take itemName: for example, itemName "Open" gives Name "Open" and Text "Open".
        /// </summary>
        public static ComboBoxItemData GetNewAutComboBoxItem(string parent, string itemName, int index,
                                                             string typeName)
        {
            var autCBItem = new ComboBoxItemData(string.Empty)
                            {
                                Name = itemName,
                                Enabled = true,
                                Text = itemName,
                                Visible = true,
                                Parent = parent,
                                Type = typeName,
                                Index = index
                            };
            return autCBItem;
        }
    }
}

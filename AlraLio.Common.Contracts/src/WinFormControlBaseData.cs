/*
 * Serializable snapshot of a WinForms control: its name, visibility, text, enabled state, size,
 * location, parent and form names, type name, index and nested child controls. The listed known
 * subclasses can travel wherever this base type is declared, including inside AutomationControls,
 * so a tree of controls can be sent as one record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    [KnownType(typeof(ListBoxItemData))]
    [KnownType(typeof(ComboBoxItemData))]
    [KnownType(typeof(TableControlData))]
    [KnownType(typeof(TableCellControlData))]
    [KnownType(typeof(TableHeaderControlData))]
    [KnownType(typeof(ComboBoxCellData))]
    public class WinFormControlBaseData : DataContractBase, ICloneable
    {
        private List<WinFormControlBaseData> _automationControls;

        /// <summary>
        /// Sets only OnFormName; every other member keeps its default until it is assigned.
        /// </summary>
        public WinFormControlBaseData(string onFormName)
        {
            OnFormName = onFormName;
        }

        public WinFormControlBaseData()
        {
        }

        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public bool Visible { get; set; }

        [DataMember(Order = 3)]
        public string Text { get; set; }

        [DataMember(Order = 3)]
        public bool Enabled { get; set; }

        [DataMember(Order = 3)]
        public Size Size { get; set; }

        [DataMember(Order = 3)]
        public Point Location { get; set; }

        [DataMember(Order = 3)]
        public string Parent { get; set; }

        [DataMember(Order = 3)]
        public bool IsFakeName { get; set; }

        [DataMember(Order = 3)]
        public string OnFormName { get; set; }

        [DataMember(Order = 3)]
        public string Type { get; set; }

        [DataMember(Order = 3)]
        public int Index { get; set; }

        [DataMember(Order = 3)]
        public List<WinFormControlBaseData> AutomationControls
        {
            // Created on first read, so readers never see a null child list. Assigning null makes
            // the next read return a fresh empty list.
            get { return _automationControls ?? (_automationControls = new List<WinFormControlBaseData>()); }
            set { _automationControls = value; }
        }

        /// <summary>
        /// Returns the last dot-separated segment of Type; for example,
        /// "System.Windows.Forms.Button" gives "Button". A name with no dot comes back whole, and a
        /// null or empty Type gives an empty string.
        /// </summary>
        public string GetTypeName()
        {
            if (string.IsNullOrEmpty(Type))
                return string.Empty;
            return Type.Split('.')[Type.Split('.').Length - 1];
        }

        /// <summary>
        /// Shallow copy: once AutomationControls exists, the clone shares that list, so a child
        /// added through one appears in both. Size and Location are structs and are copied by
        /// value.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

/*
 * Carries what is known about a dialog box: its text, title, type, buttons, result and file name.
 * Live UI Automation objects are attached to it and marked NotMapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Forms;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class DialogBoxData : DataContractBase, ICloneable
	{
		private List<AlraLioAutomationElement> _childElements;
		[DataMember(Order = 3)] public string Text { get; set; }
		[DataMember(Order = 3)] public string Title { get; set; }
		[DataMember(Order = 3)] public MessageBoxTypeEnum MessageBoxType { get; set; }
		[DataMember(Order = 3)] public MessageBoxButtons Buttons { get; set; }
		[DataMember(Order = 3)] public DialogResult DialogResult { get; set; }
		[DataMember(Order = 3)] public string FileName { get; set; }
		[NotMapped]
		public List<AlraLioAutomationElement> ChildElements
		{
			// Creates the list on first read, so readers get an empty list instead of null.
			// Assigning null brings that behaviour back.
			get { return _childElements ?? (_childElements = new List<AlraLioAutomationElement>()); }
			set { _childElements = value; }
		}

		[NotMapped]
		public AutomationElement AutomationElement { get; set; }

		public object Clone()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares the original's
			// child-element list and AutomationElement.
			return MemberwiseClone();
        }
    }

    /// <summary>
    /// Links one UI Automation element, with its id and name, back to the DialogBoxData that owns
    /// it. It carries no data-contract attributes.
    /// </summary>
    public class AlraLioAutomationElement
    {
        public string AutomationId { get; set; }
        public AutomationElement AutomationElement { get; set; }
        public string ElementName { get; set; }
        public DialogBoxData Parent { get; set; }

    }
}

using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Types the given text into the control.
    /// </summary>
    [DataContract]
    public class WinFormTypeTextActionData : WinFormActionData
    {
        [DataMember(Order = 3)]
        public string Text { get; set; }

        /// <summary>
        /// Hides the base property, so the serializer sees two WinFormAction members with the same
        /// name.
        /// </summary>
        [DataMember(Order = 3)]
        public new WinFormActionEnum WinFormAction { get; private set; }

        public WinFormTypeTextActionData()
        {
            // Both the hiding property and the base property are set to SetText, so the value is
            // the same whichever type a caller reads through.
            var action = WinFormActionEnum.SetText;
            WinFormAction = action;
            base.WinFormAction = action;
        }
    }
}

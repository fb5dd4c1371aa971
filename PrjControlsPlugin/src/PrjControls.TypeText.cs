/*
 * Types text into the tool strip numeric item. It finds the item with the same two-stage name
 * search used for focusing and assigns the text straight to its Text property. The overload
 * without automation data has no way to locate an item.
 */
using System;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Plugins;

namespace PrjControlsPlugin
{
    public partial class PrjControls : IAlraLioControlTypeText
    {
       #region [AlraLioPlugin Work]
        /// <summary>
        /// Typing is only supported through automation data, so this overload always reports it as
        /// not implemented.
        /// </summary>
        public WinFormActionResultBaseData TypeText(Control control, string text)
        {
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }
        
        /// <summary>
        /// Here the control argument is the search root, even though it comes after the automation
        /// data. The text is assigned as given with no parsing or range check in this method. An
        /// exception from the setter becomes ErrorSetText with its message.
        /// </summary>
        public WinFormActionResultBaseData TypeText(WinFormControlBaseData autControlBase,
            Control control, string text)
        {
             var toolStripNumericUpDown = GetToolStripNumericUpDown(control, autControlBase);
             if (toolStripNumericUpDown == null)
                 return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
             try
             {
                 toolStripNumericUpDown.Text = text;
                 return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
             }
             catch (Exception e)
             {
                 return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText,e.Message);
             }
        }
        #endregion
    }
}

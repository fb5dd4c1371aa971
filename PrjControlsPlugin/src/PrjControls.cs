/*
 * Describes this plugin's controls for automation. Only a control whose runtime class name parses
 * to PrjDataGridView is converted into automation data and appended to the parent's
 * AutomationControls.
 */
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace PrjControlsPlugin
{
    public partial class PrjControls : IAlraLioControlInfo
    {
        #region [AlraLioPlugin Work]
         /// <summary>
         /// Every other control type, including unmatched names that map to None, adds nothing.
         /// </summary>
         public void FillControl(Control control, WinFormControlBaseData controlParent)
         {
             var enumPrjControls = GetEnumControl(control);
             switch (enumPrjControls)
            {
                 case EnumPrjControls.PrjDataGridView:
                     FillPrjDataGridCheckList(control, controlParent);
                     break;
             }
         }
         private void FillPrjDataGridCheckList(Control control,
             WinFormControlBaseData controlParent)
         {

             // The sub-type names are the grid's full class name plus the enum member name. For
             // example, a grid class N.PrjDataGridView gives
             // "N.PrjDataGridView.PrjDataGridCheckListCell" and
             // "N.PrjDataGridView.PrjDataGridCheckListColumn".
             controlParent.AutomationControls.Add(((DataGridView)control).Convert(
                 control.GetType().FullName + "." + EnumPrjControls.PrjDataGridCheckListCell,
                 control.GetType().FullName + "." + EnumPrjControls.PrjDataGridCheckListColumn));
         }
         
        
         #endregion
    }
}

/*
 * Lets an automation host expose and click the items of certain combo boxes. FillControl
 * identifies a control by its runtime class name and, for the two list combo boxes, adds one
 * ComboBoxItemData per item to the parent data's AutomationControls. The LeftClick overloads parse
 * a type name, find which method list in DictionaryControlMapping contains it, and dispatch. Item
 * data goes through PerformClick, which searches the control tree for the owning combo box and
 * selects the matching item. A combo box itself is briefly dropped open. Failures come back as
 * WinFormActionResultBaseData codes rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RM.Lib.WinForms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace RhuControlsPlugin
{
    [AlraLioPluginAttribute(Namespace = "RM.Rhu.Lib.WinForms")]
    public class RhuControls : IAlraLioControlInfo, IAlraLioControlLeftClick
    {
        #region Map Controls Types

        /// <summary>
        /// Lookups scan the values, not the keys. If one control type were listed under two
        /// methods, the result would depend on the dictionary's enumeration order.
        /// </summary>
        private static readonly Dictionary<RhuMethodName, List<EnumRhuControls>> DictionaryControlMapping =
            new Dictionary<RhuMethodName, List<EnumRhuControls>>()
            {
                {
                    RhuMethodName.ComboBoxDroppedDown, new List<EnumRhuControls>
                    {
                        EnumRhuControls.RhuComboBoxListaMunicipios,
                        EnumRhuControls.RhuComboBoxListaPaises
                    }
                },
                {
                    RhuMethodName.PerformClick, new List<EnumRhuControls>()
                    {
                        EnumRhuControls.RhuAutComboBoxItem
                    }
                },
            }; // Map of the types of controls and its methods. For each new control, include to its respective list 

        /// <summary>
        /// Names are matched case-insensitively against runtime class names by Enum.TryParse, so
        /// each name must equal the class name of the control it stands for. None, value 0, is the
        /// fallback for unrecognised types.
        /// </summary>
        public enum EnumRhuControls
        {
            None,
            RhuComboBoxListaMunicipios,
            RhuComboBoxListaPaises,
            RhuAutComboBoxItem,
        } // Map of the types of controls. For each new control, include at the end of the list

        /// <summary>
        /// PerformClick must stay at value 0, because the default pair returned for an unmapped
        /// type has Key 0 and the LeftClick code relies on that.
        /// </summary>
        public enum RhuMethodName
        {
            PerformClick,
            ComboBoxDroppedDown,
        } // List of all methods used, the insertion of a new method should occur at the end of the list

        #endregion     
                                  
        #region GetEnumControl

        /// <summary>
        /// Uses only the short class name without its namespace, so a subclass with any other name
        /// resolves to None.
        /// </summary>
        private EnumRhuControls GetEnumControl(Control control)
        {
            var success = Enum.TryParse(control.GetType().Name, true, out EnumRhuControls enumControlType);

            if (!success)
                enumControlType = EnumRhuControls.None;

            return enumControlType;
        }

        #endregion

        #region FillControl

        /// <summary>
        /// Only the two list combo boxes are expanded. For every other type the method returns
        /// without touching controlParent.
        /// </summary>
        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            EnumRhuControls type = GetEnumControl(control);

            switch (type)
            {
                case EnumRhuControls.RhuComboBoxListaMunicipios:
                case EnumRhuControls.RhuComboBoxListaPaises:
                    FillRhuComboBox(control, controlParent);
                    break;
                default:
                    return;
            }
        }

        #endregion

        #region LeftClick

        /// <summary>
        /// Overload for automation data objects such as the combo box items produced by
        /// FillRhuComboBox. If their type name does not parse, the result is ErrorLeftClick.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            var success = Enum.TryParse(autControlBase.GetTypeName(), true,
                out EnumRhuControls rhuControlType);

            if (!success)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);

            // When no list holds the type, FirstOrDefault yields a default pair whose Key is
            // PerformClick (value 0), so an unmapped type such as None falls into the PerformClick
            // branch; PerformClick then returns ErrorLeftClick for anything but RhuAutComboBoxItem.
            var dict = DictionaryControlMapping
                .FirstOrDefault(x => x.Value.Exists(y => y == rhuControlType));

            switch (dict.Key)
            {
                case RhuMethodName.PerformClick:
                    return PerformClick(controlParent, autControlBase, rhuControlType);

                default:
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);
            }
        }

        /// <summary>
        /// Overload for live controls. Only types listed under ComboBoxDroppedDown are acted on,
        /// and every other type, mapped or not, yields ErrorLeftClick.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control control)
        {
            var success = Enum.TryParse(control.GetType().Name, true,
                out EnumRhuControls rhuControlType);

            if (!success)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);

            // An unmapped type gets the default pair with Key PerformClick, which this switch does
            // not handle, so it ends as ErrorLeftClick.
            var dict = DictionaryControlMapping
                .FirstOrDefault(x => x.Value.Exists(y => y == rhuControlType));

            switch (dict.Key)
            {
                case RhuMethodName.ComboBoxDroppedDown:
                    return ComboBoxDroppedDown(control);
                default:
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);
            }
        }

        #endregion

        #region Fill combo box

        /// <summary>
        /// The cast assumes FillControl has already restricted the control to a combo box type.
        /// Each item is named by the first column of its row when it is a DataRowView, otherwise by
        /// ToString(). The same rule is used later to find the item again.
        /// </summary>
        private void FillRhuComboBox(Control control, WinFormControlBaseData autControlBase)
        {
            var comboBoxItemPos = 0;

            foreach (var item in ((ComboBox)control).Items)
            {
                ComboBoxItemData comboBoxItemData;
        
                if (item.GetType() == typeof(System.Data.DataRowView))
                {
                    // The type string joins the combo box's own namespace with RhuAutComboBoxItem.
                    // For a control in namespace N it reads "N.RhuAutComboBoxItem".
                    comboBoxItemData = ComboBoxItemData.GetNewAutComboBoxItem(control.Name,
                        ((System.Data.DataRowView)item).Row[0].ToString(),
                        comboBoxItemPos, $"{control.GetType().Namespace}.{EnumRhuControls.RhuAutComboBoxItem.ToString()}");
                }
                else
                {
                    comboBoxItemData = ComboBoxItemData.GetNewAutComboBoxItem(control.Name, item.ToString(),
                        comboBoxItemPos, $"{control.GetType().Namespace}.{EnumRhuControls.RhuAutComboBoxItem.ToString()}");
                }
       
                // The position is the item's zero-based index in Items. The third item is stored
                // with position 2.
                comboBoxItemPos++;
                // Each item records the name of the form containing its combo box, as found by
                // FindFormName.
                comboBoxItemData.OnFormName = control.FindFormName();
                autControlBase.AutomationControls.Add(comboBoxItemData);
            }
        }
        
        /// <summary>
        /// The catch only sees exceptions thrown by the SafeInvokeAsync call itself. Errors raised
        /// inside the delegate are not turned into ErrorLeftClick here.
        /// </summary>
        private WinFormActionResultBaseData ComboBoxDroppedDown(Control control)
        {
            try
            {
                control.SafeInvokeAsync(s =>
                {
                    // Focus is moved to the combo box before it is opened.
                    AlraLioClick.Focus(control);
                    ((ComboBox)control).DroppedDown = true;
                    // The list stays open about one second inside the delegate and is then closed
                    // again, so the net selection state is unchanged.
                    Thread.Sleep(1000);
                    ((ComboBox) control).DroppedDown = false;
                });
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }
        }

        /// <summary>
        /// The cast to ComboBoxItemData relies on the parsed type being RhuAutComboBoxItem, which
        /// the switch checks first.
        /// </summary>
        private WinFormActionResultBaseData PerformClick(Control controlParent, WinFormControlBaseData autControlBase,
            EnumRhuControls rhuControlType)
        {
            switch (rhuControlType)
            {
                case EnumRhuControls.RhuAutComboBoxItem:
                    return RMSComboBoxItemClick(controlParent, (ComboBoxItemData) autControlBase);
                default:
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);
            }
        }

        /// <summary>
        /// Locates the owning combo box, then scans its items with the same naming rule as
        /// FillRhuComboBox. The first item whose name equals autComboBoxItem.Name is selected.
        /// </summary>
        private WinFormActionResultBaseData RMSComboBoxItemClick(Control controlParent, ComboBoxItemData autComboBoxItem)
        {              
            var CBox = FindComboBoxofItem(autComboBoxItem, controlParent);

            // No combo box under controlParent has this item's parent name and item name, so the
            // result is ErrorControlNotFound.
            if (CBox == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            try
            {
                var validItem = false;
                var index = 0; 
                
                foreach (var item in CBox.Items)
                {
                    if (item.GetType() == typeof(System.Data.DataRowView))
                    {
                        // DataRowView items are selected by object through SelectedItem, using the
                        // row's first column as the name.
                        if (((System.Data.DataRowView) item).Row[0].ToString().Equals(autComboBoxItem.Name))
                        {
                            validItem = true;
                            CBox.SafeInvokeAsync(s =>
                            {
                                AlraLioClick.Focus(CBox);
                                CBox.SelectedItem = item;
                            });
                            break;
                        }
                    }
                    else
                    {
                        // Other items are selected by position, using the counter kept alongside
                        // the loop.
                        if (item.ToString().Equals(autComboBoxItem.Name))
                        {
                            validItem = true;
                            // The delegate captures index. Because break follows immediately,
                            // index is not incremented afterwards, so a match on the third item
                            // selects index 2.
                            CBox.SafeInvokeAsync(s =>
                            {
                                AlraLioClick.Focus(CBox);
                                CBox.SelectedIndex = index;
                            });
                            break;
                        }
                    }  
                    index++;
                }

                // A full scan without a match gives ErrorControlNotFound, which is kept distinct
                // from ErrorLeftClick; ErrorLeftClick here means an exception was thrown.
                return !validItem ? new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound) : new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }           
        }

        /// <summary>
        /// Depth-first search starting at formBase, checking each control before its children; the
        /// first match found is returned. A control qualifies only if its direct base type is
        /// RMSComboBox, its Name equals the item's Parent, and one of its items carries the item's
        /// name. Returns null when nothing in the tree qualifies.
        /// </summary>
        private static ComboBox FindComboBoxofItem(WinFormControlBaseData autControlBase, Control formBase)
        {
            if (formBase.GetType().BaseType == typeof(RMSComboBox) && autControlBase.Parent.Equals(formBase.Name))
            {
                foreach (var item in ((ComboBox)formBase).Items)
                {
                    if (item.GetType() == typeof(System.Data.DataRowView))
                    {
                        if (((System.Data.DataRowView)item).Row[0].ToString().Equals(autControlBase.Name))
                            return (ComboBox)formBase;
                    }
                    else
                    {
                        if (item.ToString().Equals(autControlBase.Name))
                            return (ComboBox)formBase;
                    }
                }
            }

            // Children are searched even when formBase was a candidate combo box that did not
            // contain the item.
            foreach (Control cForm in formBase.Controls)
            {
                var controlFunctionList = FindComboBoxofItem(autControlBase, cForm);

                if (controlFunctionList != null) return controlFunctionList;
            }

            return null;
        }

        #endregion
    }
}

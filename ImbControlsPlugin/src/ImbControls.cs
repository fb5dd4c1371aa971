using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace ImbControlsPlugin
{

    #region Plugin Imb Controls

    [AlraLioPlugin(Namespace = "RM.Imb.UserControls")]
    public class ImbControls : IAlraLioControlInfo, IAlraLioControlLeftClick
    {
        #region Enums

        public enum EnumImbControls
        {
            None,
            ImbDataGridCheckList,
            ImbDataGridCheckListCell,
            ImbDataGridCheckListColumn
        }

        public enum ImbMethodName
        {
            OnCellClick,
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps each replay method to the item types it handles. A type listed under two methods
        /// resolves to the first entry in enumeration order.
        /// </summary>
        private static readonly Dictionary<ImbMethodName, List<EnumImbControls>> DictionaryControlMapping = new Dictionary<ImbMethodName, List<EnumImbControls>>
        {
            {
                ImbMethodName.OnCellClick, new List<EnumImbControls>
                {
                    EnumImbControls.ImbDataGridCheckListCell,
                    EnumImbControls.ImbDataGridCheckListColumn
                }
            },
        };

        /// <summary>
        /// FillControl method Fills automation control info
        /// </summary>
        /// <param name="control">Control to be filled</param>
        /// <param name="controlParent">Parent Control</param>
        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            EnumImbControls enumControl = GetEnumControl(control);

            switch (enumControl)
            {
                case EnumImbControls.None:
                    break;
                // Only the grid itself registers child items. Cell and column values never match a
                // control's runtime type here, so they fall through like None.
                case EnumImbControls.ImbDataGridCheckList:
                    FillImbDataGridCheckList(control, controlParent);
                    break;
            }
        }

        /// <summary>
        /// LeftClick fires Left Click to Specified Control inside user defined control by automata
        /// </summary>
        /// <param name="controlParent"> control that user defined control belongs</param>
        /// <param name="autControlBase"> Automation control Info</param>
        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            // Parsing ignores case. Any type name that isn't an EnumImbControls member is reported
            // as ErrorNotImplemented rather than thrown.
            bool f = Enum.TryParse(autControlBase.GetTypeName(), true, out EnumImbControls imbControlType);
            if (!f) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // Picks the first method whose control list holds the parsed type. With no match,
            // FirstOrDefault yields a default pair whose Key is OnCellClick, the first enum value,
            // so OnCellClick's own switch must catch the type and return ErrorNotImplemented.
            KeyValuePair<ImbMethodName, List<EnumImbControls>> dic = DictionaryControlMapping.FirstOrDefault(x => x.Value.Exists(y => y == imbControlType));

            switch (dic.Key)
            {
                case ImbMethodName.OnCellClick:
                    return OnCellClick(imbControlType, controlParent, autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        //User cant Directly Click UserControls!
        public WinFormActionResultBaseData LeftClick(Control control) { return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented); }

        /// <summary>
        /// Return Control Type from EnumImbControls
        /// </summary>
        private EnumImbControls GetEnumControl(Control control)
        {
            string name = control.GetType().Name;
            // Matches on the short type name without namespace or case, so any control class named
            // ImbDataGridCheckList is treated as this grid.
            bool convert = Enum.TryParse(name, true, out EnumImbControls enumControl);
            if (!convert) enumControl = EnumImbControls.None;

            return enumControl;
        }

        #region Fill Controls

        private void FillImbDataGridCheckList(Control control, WinFormControlBaseData controlParent)
        {
            // The cell and column type names are built as the grid's full type name plus the enum
            // member name, so LeftClick can parse the member back out of GetTypeName(). Renaming
            // an enum member breaks replay of items registered under the old name.
            controlParent.AutomationControls.Add(
                ((DataGridView) control).Convert(control.GetType().FullName + "." + EnumImbControls.ImbDataGridCheckListCell,
                                                 control.GetType().FullName + "." + EnumImbControls.ImbDataGridCheckListColumn));
        }

        #endregion Fill Controls

        #region Left Click

        /// <summary>
        /// Called when OnCellClick method of a UserControl called
        /// </summary>
        /// <param name="controlParent"> Parent UserControl</param>
        /// <param name="autControlBase"> Control Belongs to UserControl</param>
        private WinFormActionResultBaseData OnCellClick(EnumImbControls imbControlType, Control controlParent, WinFormControlBaseData autControlBase)
        {
            switch (imbControlType)
            {
                case EnumImbControls.ImbDataGridCheckListCell:
                    // The casts assume items of these types were created by Convert in
                    // FillImbDataGridCheckList. Any other data type throws InvalidCastException.
                    return ImbDataGridCheckListCellClick(controlParent, (TableCellControlData)autControlBase);
                case EnumImbControls.ImbDataGridCheckListColumn:
                    return ImbDataGridCheckListColumnHeaderClick(controlParent, (TableHeaderControlData)autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Fires ColumnHeaderClick to Specified ColumnHeader
        /// </summary>
        private WinFormActionResultBaseData ImbDataGridCheckListColumnHeaderClick(Control controlParent, TableHeaderControlData autControlTableHeader)
        {
            // Searches all descendants by the header's Parent name and uses the first match. When
            // nothing is found, ErrorControlNotFound is reported instead of throwing.
            Control[] controls = controlParent.Controls.Find(autControlTableHeader.Parent, true);

            return controls.Length == 0
                       ? new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound)
                       : ((DataGridView) controls[0]).ColumnHeaderClick(autControlTableHeader);
        }

        /// <summary>
        /// Fires CellMouseClick to Specified Cell
        /// </summary>
        private WinFormActionResultBaseData ImbDataGridCheckListCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            Control[] controls = controlParent.Controls.Find(autControlTableCell.Parent, true);

            return controls.Length == 0
                       ? new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound)
                       : DataGridViewExtensions.CellMouseClick((DataGridView) controls[0], autControlTableCell, 1);
        }

        #endregion  Left Click

        #endregion Methods
    }

    #endregion Plugin Imb Controls
}

/*
 * Carries out a left click by dispatching on the control type named in the automation data. The
 * type name is parsed into EnumPrjControls and looked up in DictionaryControlClick. The matching
 * key sends the call either to focusing the tool strip item or to OnCellClick, which picks the
 * grid cell or column header helper. Unknown types and missing parents come back as error results
 * rather than exceptions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace PrjControlsPlugin
{
    public partial class PrjControls : IAlraLioControlLeftClick
    {
          #region [AlraLioPlugin Work]
             /// <summary>
             /// Example: the type name "PrjDataGridCheckListCell" parses to 3, which is listed only
             /// under OnCellClick, so the call goes to OnCellClick and then to the cell click
             /// helper.
             /// </summary>
             public WinFormActionResultBaseData LeftClick(Control controlParent,
             WinFormControlBaseData autControlBase)
             {
                 // Parsing ignores case, so the type name only has to match an enum member's
                 // spelling.
                 var b = Enum.TryParse(autControlBase.GetTypeName(), true,
                     out EnumPrjControls enumPrjControls);
                 if (!b)
                     return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
                 // This takes the first method whose list holds the control type. When nothing
                 // matches, the default pair has a null list, so an unlisted type is reported
                 // as not implemented.
                 var dictionaryValues
                     = DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == enumPrjControls));
                 if (dictionaryValues.Value == null)
                     return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
                 switch (dictionaryValues.Key)
                 {
                     case PrjMethodName.Focus:
                         return FocusPrjToolStripNumericUpDown(controlParent, autControlBase);
                     case PrjMethodName.OnCellClick:
                         return OnCellClick(enumPrjControls, controlParent, autControlBase);
                     default:
                         return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
                 }
             }
             /// <summary>
             /// This overload has no automation data to locate a target, so it always reports it as
             /// not implemented.
             /// </summary>
             public WinFormActionResultBaseData LeftClick(Control control)
             {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
             }
             /// <summary>
             /// Casts the automation data to the table-specific subtype that each helper needs, so
             /// cell and header data must arrive as TableCellControlData and
             /// TableHeaderControlData. Any other control type, including
             /// PrjToolStripNumericUpDown, returns ErrorNotImplemented.
             /// </summary>
             private WinFormActionResultBaseData OnCellClick(EnumPrjControls prjControlType,Control controlParent,WinFormControlBaseData autControlBase)
            {
                 switch (prjControlType)
                 {
                     case EnumPrjControls.PrjDataGridCheckListCell:
                         return PrjDataGridCheckListCellClick(controlParent, (TableCellControlData)autControlBase);
                     case EnumPrjControls.PrjDataGridCheckListColumn:
                         return PrjDataGridCheckListColumnHeaderClick(controlParent, (TableHeaderControlData)autControlBase);
                     default:
                         return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
                 }
            }
             /// <summary>
             /// Finds the grid by the Parent name anywhere below controlParent, uses the first
             /// match and hands the header click to the ColumnHeaderClick extension. A match that
             /// is not a DataGridView throws on the cast.
             /// </summary>
             private WinFormActionResultBaseData PrjDataGridCheckListColumnHeaderClick(
                 Control controlParent, TableHeaderControlData autControlTableHeader)
             {
                 var control = controlParent.Controls.Find(autControlTableHeader.Parent, true);
                 if (control.Length == 0)
                     return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
                 return ((DataGridView)control[0]).ColumnHeaderClick(autControlTableHeader);
             }
             /// <summary>
             /// Uses the same first-match grid lookup as the header click, then delegates to
             /// CellMouseClick with the literal 1 passed through unchanged.
             /// </summary>
             private WinFormActionResultBaseData PrjDataGridCheckListCellClick(
                 Control controlParent, TableCellControlData autControlTableCell)
             {
                 var control = controlParent.Controls.Find(autControlTableCell.Parent, true);
                 if (control.Length == 0)
                     return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
                 return DataGridViewExtensions.CellMouseClick((DataGridView)control[0], autControlTableCell, 1);
             }

        #endregion
    }
}

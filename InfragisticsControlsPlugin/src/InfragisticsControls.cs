/*
 * Reads Infragistics UltraGrid controls into table, header and cell records for an automation
 * layer, and replays clicks and double-clicks on grid cells. FillControl maps a control's type
 * name to an enum value and, for a grid, walks every row depth-first. Each visible column key
 * becomes one header record and each visible cell becomes one cell record. The click entry points
 * parse the type name of a stored record and choose a handler from the static maps. The handler
 * finds the grid by name under the parent and locates the cell by row index and column key in the
 * same walk order. It then expands the row and selects only that cell; the double-click path also
 * raises the grid's row double-click on its UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace InfragisticsControlsPlugin
{
    [AlraLioPlugin(Namespace = "Infragistics.Win")]
    [AlraLioPlugin(Namespace = "Infragistics")]
    public class InfragisticsControls : IAlraLioControlInfo, IAlraLioControlLeftClick, IAlraLioControlDoubleLeftClick
    {
        /// <summary>
        /// Member names must match control or record type names, because both are parsed
        /// case-insensitively with Enum.TryParse.
        /// </summary>
        public enum EnumIfgtControls
        {
            /// <summary>
            /// Fallback for any type name that matches no other member.
            /// </summary>
            None,
            UltraGrid,
            UltraGridColumn,
            UltraGridCell
        }

        /// <summary>
        /// OnCellClick is first, so it is default(IfgtMethodName); reordering the members changes
        /// the key the FirstOrDefault lookups fall back to when nothing matches.
        /// </summary>
        public enum IfgtMethodName
        {
            OnCellClick,
            OnCellDoubleClick
        }

        /// <summary>
        /// Keyed by handler, listing the types that dispatch to it; lookup searches the values, so
        /// the key is found from the type and not the other way round.
        /// </summary>
        private static readonly Dictionary<IfgtMethodName, List<EnumIfgtControls>> DictCtrlMapLeftClick = new Dictionary<IfgtMethodName, List<EnumIfgtControls>>
        {
            {IfgtMethodName.OnCellClick, new List<EnumIfgtControls>{EnumIfgtControls.UltraGridCell}}
        };

        /// <summary>
        /// Same shape as the left-click map, with only cells routed to the double-click handler.
        /// </summary>
        private static readonly Dictionary<IfgtMethodName, List<EnumIfgtControls>> DictCtrlMapDoubleLeftClick = new Dictionary<IfgtMethodName, List<EnumIfgtControls>>
        {
            {IfgtMethodName.OnCellDoubleClick, new List<EnumIfgtControls>{EnumIfgtControls.UltraGridCell}}
        };

        public InfragisticsControls()
        {
        }

        /// <summary>
        /// Uses the short type name without its namespace, so a control whose class is named
        /// UltraGrid maps to UltraGrid and any other class, such as a Button, maps to None.
        /// </summary>
        private EnumIfgtControls GetEnumControl(Control control)
        {
            string ctlTypeName = control.GetType().Name;
            if (!Enum.TryParse(ctlTypeName, true, out EnumIfgtControls ifgtControlType))
                ifgtControlType = EnumIfgtControls.None;
            return ifgtControlType;
        }

        /// <summary>
        /// Only a grid produces records; every other enum value leaves controlParent unchanged.
        /// </summary>
        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            var ifgtControlType = GetEnumControl(control);
            switch (ifgtControlType)
            {
                case EnumIfgtControls.None:
                    break;
                case EnumIfgtControls.UltraGrid:
                    FillUltraGrid(control, controlParent);
                    break;
            }
        }

        /// <summary>
        /// Dispatch depends on the stored record's GetTypeName result rather than a live control,
        /// so that name must parse to an enum member or ErrorControlNotFound is returned at once.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumIfgtControls ifgtControlType))
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            // If no entry lists the type, FirstOrDefault yields a default pair whose Key is
            // OnCellClick (the first enum value), so unmapped types still reach OnCellClick, which
            // returns ErrorControlNotFound for anything but a cell.
            var kvp = DictCtrlMapLeftClick.FirstOrDefault(x => x.Value.Exists(y => y == ifgtControlType));
            switch (kvp.Key)
            {
                case IfgtMethodName.OnCellClick:
                    return OnCellClick(ifgtControlType, controlParent, autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// Only grid cells take a click, and a cell is not a control, so a control reached directly
        /// (the grid itself) is not handled.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control control)
        {
            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// Double-clicks are handled only through the record-based overload further down.
        /// </summary>
        public WinFormActionResultBaseData DoubleLeftClick(Control control)
        {
            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// The cast relies on any record reporting the cell type being a TableCellControlData; any
        /// other record type throws InvalidCastException here.
        /// </summary>
        private WinFormActionResultBaseData OnCellClick(EnumIfgtControls ifgtControlType, Control controlParent, WinFormControlBaseData autControlBase)
        {
            switch (ifgtControlType)
            {
                case EnumIfgtControls.UltraGridCell:
                    return UltraGridCellClick(controlParent, (TableCellControlData)autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        private WinFormActionResultBaseData OnCellDoubleClick(EnumIfgtControls ifgtControlType, Control controlParent, WinFormControlBaseData autControlBase)
        {
            switch (ifgtControlType)
            {
                case EnumIfgtControls.UltraGridCell:
                    return UltraGridCellDoubleClick(controlParent, (TableCellControlData)autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// Finds the grid cell identified by the TableCellControlData instance inside the
        /// grid located on the specified parent container. If the grid or the cell cannot
        /// be found then null is returned.
        /// </summary>
        /// <param name="controlParent"></param>
        /// <param name="autControlTableCell"></param>
        /// <param name="ultraGrid"></param>
        /// <returns></returns>
        private UltraGridCell GetUltraGridCell(Control controlParent, TableCellControlData autControlTableCell, out UltraGrid ultraGrid)
        {
            ultraGrid = null;
            // Parent on a cell record holds the grid's Name, as set while traversing. The search
            // covers nested controls, and only the first control with that name is used; the cast
            // throws if that control is not a grid.
            var controls = controlParent.Controls.Find(autControlTableCell.Parent, true);
            if (controls.Length == 0)
                return null;
            ultraGrid = (UltraGrid)controls[0];
            // An empty grid yields a null first row, which makes FindUltraGridCell return null and
            // the caller report ErrorControlNotFound.
            var rootRow = ultraGrid.GetRow(ChildRow.First);
            var cell = FindUltraGridCell(rootRow, autControlTableCell);
            return cell;
        }

        private WinFormActionResultBaseData UltraGridCellDoubleClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var cell = GetUltraGridCell(controlParent, autControlTableCell, out UltraGrid ultraGrid);
            if (cell == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
            #region Expand all rows (must be the first)
            // Expansion failures are swallowed, so the cell is still selected even if its row
            // cannot be expanded.
            try
            {
                cell.Row.ExpandAncestors();
                cell.Row.ExpandAll();
            }
            catch
            {
            }
            #endregion
            ultraGrid.Selected.Cells.Clear(); // Somente o Cell selecionado deve estar selecionado.
            // Because the selection was cleared just before, the grid ends with this one cell
            // selected.
            cell.Selected = true;
            // The double-click is raised asynchronously on the grid's UI thread, so
            // SuccessDoubleLeftClick is returned before the grid's handler has run.
            ultraGrid.SafeInvokeAsync(m =>
            {
                var eventArgs = new DoubleClickRowEventArgs(cell.Row, RowArea.Cell);
                // OnDoubleClickRow is not public, so it is looked up by name on the runtime grid
                // type and invoked with a DoubleClickRowEventArgs built for the cell's row.
                var methodInfo = ultraGrid.GetType().GetMethod("OnDoubleClickRow", BindingFlags.NonPublic | BindingFlags.Instance);
                methodInfo.Invoke(ultraGrid, new[]{eventArgs});
            });
            return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessDoubleLeftClick);
        }

        private WinFormActionResultBaseData UltraGridCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var cell = GetUltraGridCell(controlParent, autControlTableCell, out UltraGrid ultraGrid);
            if (cell == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
            #region Expand all rows (must be the first)
            // Same expansion as the double-click path; errors are ignored so selection still
            // happens.
            try
            {
                cell.Row.ExpandAncestors();
                cell.Row.ExpandAll();
            }
            catch{}
            #endregion
            ultraGrid.Selected.Cells.Clear(); // Somente o Cell selecionado deve estar selecionado.
            cell.Selected = true;
            // A click is replayed only as selection; no click event is raised on the grid.
            return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
        }

        private UltraGridCell FindUltraGridCell(UltraGridRow row, TableCellControlData autControlTableCell)
        {
            // Walks the rows of one level until GetSibling returns null, and descends into a row's
            // first child before moving to its next sibling, matching the order
            // TraverseAllRowsHelper records cells in.
            for ( ; row != null; row = row.GetSibling(SiblingRow.Next, true, false))
            {
                foreach(UltraGridCell cell in row.Cells)
                {
                    // Hidden columns were never recorded, so they are skipped here too and cannot
                    // be clicked.
                    if (cell.Column.Hidden)
                        continue;
                    // The first cell in depth-first order whose row index and column key both
                    // match wins. If two rows at different levels share an index and key, the
                    // earlier one is returned.
                    if (cell.Row.Index == autControlTableCell.RowNumber && cell.Column.Key == autControlTableCell.TableHeaderControl.Name)
                        return cell;
                }
                // A match found under a child row ends the search; otherwise the walk continues
                // with the next sibling.
                if (row.HasChild(false))
                {
                    var cell = FindUltraGridCell(row.GetChild(ChildRow.First), autControlTableCell);
                    if (cell != null)
                        return cell;
                }
            }
            return null;
        }

        private void FillUltraGrid(Control control, WinFormControlBaseData autControlBase)
        {
            // The cast holds because FillControl only calls this method when the type name parsed
            // as UltraGrid.
            var ultraGrid = (UltraGrid) control;
            var formName = ultraGrid.FindFormName();

            // Parent becomes an empty string for a grid with no parent control.
            var autControlTable = new TableControlData(formName)
            {
                Name = ultraGrid.Name,
                Enabled = ultraGrid.Enabled,
                Location = ultraGrid.Location,
                Size = ultraGrid.Size,
                Text = ultraGrid.Text,
                Visible = ultraGrid.Visible,
                Parent = ultraGrid.Parent != null ? ultraGrid.Parent.Name : string.Empty,
                Type = ultraGrid.GetType().FullName
            };

            var row = ultraGrid.GetRow(ChildRow.First);
            TraverseAllRowsHelper(row, autControlTable, formName);

            // Adicionar a tabela em autControlBase.AutomationControls
            autControlBase.AutomationControls.Add(autControlTable);
        }

        /// <summary>
        /// Adds a parent row's cells before its children's cells, recursing into the first child
        /// row of any row that has children.
        /// </summary>
        private void TraverseAllRowsHelper(UltraGridRow row, TableControlData autControlTable, string formName)
        {
            for (; row != null; row = row.GetSibling(SiblingRow.Next, true, false))
            {
                foreach(UltraGridCell cell in row.Cells)
                {
                    if (cell.Column.Hidden)
                        continue;

                    // Headers are deduplicated by column key with ordinal comparison. A cell in
                    // any band whose column key was already seen reuses the first header created,
                    // even if that header came from another band's column.
                    var autHeaderControl = autControlTable.TableHeaderControls.FirstOrDefault(x =>
                        x.Name.Equals(cell.Column.Key));
                    if (autHeaderControl == null)
                    {
                        autHeaderControl = new TableHeaderControlData(formName)
                        {
                            Name = cell.Column.Key,
                            Enabled = cell.Column.IsVisibleInLayout,
                            Text = cell.Column.Header.Caption,
                            Visible = cell.Column.IsVisibleInLayout,
                            HeaderText = cell.Column.Header.Caption,
                            Parent = autControlTable.Name,
                            Type = cell.Column.GetType().FullName,
                            Index = cell.Column.Index
                        };
                        autControlTable.TableHeaderControls.Add(autHeaderControl);
                    }

                    // The name combines row index, column index and text; for row 3, column 1 and
                    // text "Ab" it is "cell3x1:Ab". Enabled and Visible both come from
                    // !cell.Hidden.
                    var autCellControl = new TableCellControlData(formName)
                    {
                        Name = $"cell{cell.Row.Index}x{cell.Column.Index}:{cell.Text}",
                        Enabled = !cell.Hidden,
                        Text = cell.Text,
                        Visible = !cell.Hidden,
                        RowNumber = cell.Row.Index,
                        TableHeaderControl = autHeaderControl,
                        Value = cell.Text,
                        Parent = autControlTable.Name,
                        Type = cell.GetType().FullName
                    };

                    autControlTable.ControlTableCells.Add(autCellControl);
                }

                if (row.HasChild(false))
                {
                    TraverseAllRowsHelper(row.GetChild(ChildRow.First), autControlTable, formName);
                }
            }
        }        

        /// <summary>
        /// Mirrors LeftClick, but routes through the double-click map and OnCellDoubleClick.
        /// </summary>
        public WinFormActionResultBaseData DoubleLeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumIfgtControls ifgtControlType))
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            // If no entry lists the type, the default pair's Key is OnCellClick, which matches no
            // case here and falls through to ErrorControlNotFound.
            var kvp = DictCtrlMapDoubleLeftClick.FirstOrDefault(x => x.Value.Exists(y => y == ifgtControlType));

            // Only a type listed under OnCellDoubleClick reaches the handler.
            switch (kvp.Key)
            {
                case IfgtMethodName.OnCellDoubleClick:
                    return OnCellDoubleClick(ifgtControlType, controlParent, autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }
    }
}

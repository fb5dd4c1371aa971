/*
 * Builds automation records for DlhSoft task grids and drives clicks and text entry on grids and
 * text areas by mapping each control's runtime class name, case-insensitively, to a UtilsControls
 * value. Two dictionaries map method kinds to control kinds, and the click and type-text entry
 * points route through them. FillControl turns a TasksTreeGrid into a table record holding header
 * and cell records for its visible columns. The grid click later finds that grid by the cell's
 * Parent name and selects a matching cell. Both the capture and the grid click scan at most
 * MaxLine + 1 rows per column.
 */
using DlhSoft.ProjectDataControlLibrary;
using ICSharpCode.TextEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace DlhSoftControlsPlugins
{
    [AlraLioPlugin(Namespace = "DlhSoft.ProjectDataControlLibrary")]
    [AlraLioPlugin(Namespace = "System.Windows.Forms")]
    [AlraLioPlugin(Namespace = "ICSharpCode.TextEditor")]
    public class UtilControls : IAlraLioControlInfo, IAlraLioControlLeftClick, IAlraLioControlTypeText
    {
        /// <summary>
        /// Rows 0 through 99 are visited before the break, so at most 100 rows per column are
        /// captured or searched.
        /// </summary>
        private const int MaxLine = 99;

        /// <summary>
        /// Lookups take the first entry whose list contains the control kind. With no match,
        /// FirstOrDefault yields a default pair whose Key is the zero member, Click.
        /// </summary>
        private static readonly Dictionary<UtilsMethodNameToClick, List<UtilsControls>> DictionaryControlClick = new()
        {
            { UtilsMethodNameToClick.Click, new List<UtilsControls>() {UtilsControls.TasksTreeGrid } },
        };

        private static readonly Dictionary<UtilsMethodNameToTypeText, List<UtilsControls>> DictionaryControlTypeText = new()
        {
            { UtilsMethodNameToTypeText.DefaultTypeText, new List<UtilsControls>() { UtilsControls.TextArea } },
        };

        /// <summary>
        /// Member names must equal control class names, ignoring case, because they are parsed from
        /// GetType().Name.
        /// </summary>
        public enum UtilsControls
        {
            None,
            TasksTreeGrid,
            TextArea,
        }

        public enum UtilsMethodNameToClick
        {
            Click
        }

        public enum UtilsMethodNameToTypeText
        {
            DefaultTypeText
        }

        /// <summary>
        /// A TasksTreeGrid instance gives "TasksTreeGrid" and maps to TasksTreeGrid. A Button fails
        /// to parse and maps to None, and so does any subclass with a different class name.
        /// </summary>
        private UtilsControls GetEnumControl(Control control)
        {
            if (!Enum.TryParse(control.GetType().Name, true, out UtilsControls utilsControlsType))
            {
                utilsControlsType = UtilsControls.None;
            }

            return utilsControlsType;
        }

        /// <summary>
        /// Only TasksTreeGrid adds anything to controlParent. Every other control kind leaves it
        /// unchanged.
        /// </summary>
        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            UtilsControls enumControl = GetEnumControl(control);

            switch (enumControl)
            {
                case UtilsControls.None:
                    break;
                case UtilsControls.TasksTreeGrid:
                    FillDlhSoftTaskTreeGrid(control, controlParent);
                    break;
                default:
                    break;
            }
        }

        private void FillDlhSoftTaskTreeGrid(Control control, WinFormControlBaseData autControlBase)
        {
            TasksTreeGrid tasksTreeGrid = (TasksTreeGrid)control;

            string formName = control.FindFormName();

            TableControlData tableControl = new(formName)
            {
                Name = tasksTreeGrid.Name,
                Enabled = tasksTreeGrid.Enabled,
                Text = tasksTreeGrid.Text,
                Visible = tasksTreeGrid.Visible,
                Parent = tasksTreeGrid.Parent != null ? tasksTreeGrid.Parent.Name : string.Empty,
                Type = tasksTreeGrid.GetType().FullName,
            };

            // Columns and cells are read inside SafeInvoke on the grid. The filled record is then
            // added to the parent's AutomationControls.
            control.SafeInvoke(x => FillDlhSoftTaskTreeGrid(tasksTreeGrid, tableControl, formName));

            autControlBase.AutomationControls.Add(tableControl);
        }

        /// <summary>
        /// Each visible column adds one header record, plus cell records for rows 0 to 99 that
        /// point back to that header. With 250 rows and 3 visible columns, that gives 300 cells.
        /// </summary>
        private void FillDlhSoftTaskTreeGrid(TasksTreeGrid tasksTreeGrid, TableControlData autControlBase, string formName)
        {
            foreach (DataGridViewColumn column in tasksTreeGrid.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }

                TableHeaderControlData columnTableHeaderControl = new(formName)
                {
                    HeaderText = column.HeaderText,
                    Index = column.Index,
                    Name = column.Name,
                    Enabled = true,
                    Text = column.HeaderText,
                    Visible = true,
                    Parent = autControlBase.Name,
                    Type = typeof(DataGridViewColumn).FullName
                };

                for (int row = 0; row < tasksTreeGrid.RowCount; row++)
                {
                    // A null cell value becomes an empty string, so Value and Text are never null.
                    string cellValue = tasksTreeGrid.Rows[row].Cells[column.Index].Value?.ToString() ?? string.Empty;
                    TableCellControlData columnTableCellControl = new(formName)
                    {
                        RowNumber = row,
                        TableHeaderControl = columnTableHeaderControl,
                        Value = cellValue,
                        Name = $"cell{column.Index}x{row}:{"null"}",
                        Enabled = true,
                        Text = cellValue,
                        Visible = true,
                        Parent = autControlBase.Name,
                        Type = tasksTreeGrid.GetType().FullName
                    };
                    autControlBase.ControlTableCells.Add(columnTableCellControl);
                    if (row == MaxLine)
                    {
                        break;
                    }
                }
                // The header is added after its cells, so cells come before their header in
                // collection order.
                autControlBase.TableHeaderControls.Add(columnTableHeaderControl);
            }
        }

        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            // If parsing fails, the discarded result leaves the type as None.
            _ = Enum.TryParse(autControlBase.GetTypeName(), true, out UtilsControls utilsControlsType);

            // Unmatched types also fall to the Click key, so only the `when` guard decides whether
            // the grid click runs.
            switch (DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == utilsControlsType)).Key)
            {
                case UtilsMethodNameToClick.Click when autControlBase is TableCellControlData tableCell:
                    // Only a cell record is passed to the grid click; any other data type
                    // falls through to not found.
                    return DlhSoftTaskTreeGridClick(controlParent, tableCell);
                default:
                    break;
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        public WinFormActionResultBaseData LeftClick(Control control)
        {
            _ = Enum.TryParse(control.GetType().Name, true, out UtilsControls utilsControlsType);

            // The default key is Click, so every control reaches Click(). Only a TextArea acts
            // there; a TasksTreeGrid ends as not found.
            switch (DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == utilsControlsType)).Key)
            {
                case UtilsMethodNameToClick.Click:
                    return Click(control, utilsControlsType);
                default:
                    break;
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// The live-control click path supports only TextArea. Grid clicks need the recorded-cell
        /// overload.
        /// </summary>
        private WinFormActionResultBaseData Click(Control control, UtilsControls utilsControlsType)
        {
            switch (utilsControlsType)
            {
                case UtilsControls.TextArea:
                    return TextAreaClick(control);
                default:
                    break;
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        private WinFormActionResultBaseData TextAreaClick(Control controlParent)
        {
            return AlraLioClick.Focus(controlParent);
        }

        private WinFormActionResultBaseData DlhSoftTaskTreeGridClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            // The search is recursive through child controls, and the first control with the
            // cell's Parent name is used.
            Control[] controls = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (controls.Length > 0)
            {
                try
                {
                    TasksTreeGrid control = (TasksTreeGrid)controls[0];

                    foreach (DataGridViewColumn column in control.Columns)
                    {
                        if (!column.Visible)
                        {
                            continue;
                        }

                        for (int row = 0; row < control.RowCount; row++)
                        {
                            string value = control.Rows[row].Cells[column.Index].Value?.ToString() ?? string.Empty;
                            // Matching uses only the cell text, case-insensitively with the
                            // invariant culture. Columns are scanned left to right and rows top
                            // down, so with "Task A" in column 1 and "task a" in column 0, the
                            // column 0 cell is chosen. The recorded row and column are not used.
                            if (value.Equals(autControlTableCell.Value, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var cell = control.Rows[row].Cells[column.Index];
                                // Selecting means setting CurrentCell through SafeInvoke. Success
                                // is returned right after that call.
                                control.SafeInvoke(x => control.CurrentCell = cell);
                                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                            }
                            // This is the same 100-row cap used in capture, so a cell can only
                            // match if it lies in the captured window.
                            if (row == MaxLine)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A found control that is not a TasksTreeGrid fails the cast here and returns
                    // ErrorLeftClick with the exception message.
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
                }
            }

            // This result covers both no control with that name and no matching value within the
            // scanned rows.
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);
        }

        /// <summary>
        /// The switch has only a default branch, so this overload returns ErrorControlNotFound for
        /// every input.
        /// </summary>
        public WinFormActionResultBaseData TypeText(Control control, string text)
        {
            if (!Enum.TryParse(control.GetType().Name, true, out UtilsControls utilsControlsType))
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
            }

            switch (DictionaryControlTypeText.FirstOrDefault(x => x.Value.Exists(y => y == utilsControlsType)).Key)
            {
                default:
                    break;
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        public WinFormActionResultBaseData TypeText(WinFormControlBaseData autControlBase, Control control, string text)
        {
            if (!Enum.TryParse(autControlBase.GetTypeName(), true, out UtilsControls utilsControlsType))
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
            }

            // DefaultTypeText is the zero member and the default key, so every type name that
            // parses reaches TextAreaTypeText.
            switch (DictionaryControlTypeText.FirstOrDefault(x => x.Value.Exists(y => y == utilsControlsType)).Key)
            {
                case UtilsMethodNameToTypeText.DefaultTypeText:
                    return TextAreaTypeText(autControlBase, control, text);
                default:
                    break;
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        private WinFormActionResultBaseData TextAreaTypeText(WinFormControlBaseData autControlBase, Control control, string text)
        {
            try
            {
                // The success result is built as soon as SafeInvokeAsync returns. If the delegate
                // runs later, a failure inside it does not change the returned result or reach
                // this catch.
                control.SafeInvokeAsync(delegate (Control ctrl)
                {
                    // The area is focused before InsertString so that the text is inserted into
                    // it.
                    TextAreaClick(ctrl);
                    ((TextArea)control).InsertString(text);
                });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
            }
            catch (Exception)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText
                );
            }
        }
    }
}

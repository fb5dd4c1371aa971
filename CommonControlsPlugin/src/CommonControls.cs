/*
 * Builds automation snapshots of DevExpress TreeList and XtraGrid controls and of an
 * RMSCheckedListBox, and replays clicks, double-clicks, checks and text entry on them. The Fill
 * methods walk a control's visible columns and rows into a TableControlData of headers and cells,
 * or into ListBoxItemData entries, and append the result to the caller's WinFormControlBaseData.
 * The action methods take one recorded cell or item and find the live control again by its
 * recorded parent name. They map the recorded row number back to a node or row, act on it through
 * the control's invoke helpers, and return a WinFormActionResultBaseData success or error code.
 * Tree row numbers come from the same pre-order count when filling and when looking up, so the two
 * walks must stay in step.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AlraLio.Common.Contracts;
using System;
using RM.Lib.WinForms;
using AlraLio.WinForms.Extensions;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AlraLio.WinForms.Actions;

namespace CommonControlsPlugin
{
    /// <summary>
    /// Stateless helpers. Every member is static, and data passes between the fill and action
    /// methods only through the recorded control-data objects.
    /// </summary>
    public class CommonControls
    {
        #region - TreeList -
        /// <summary>
        /// Adds one table for the tree, with a header for each visible column. For every such
        /// column it walks the whole tree again, so the table's cells are grouped by column, and
        /// within a column they are in pre-order row order.
        /// </summary>
        public static void FillTreeList(TreeList treeList, WinFormControlBaseData autControlBase)
        {
            // The form name is stamped on every header and cell, so later lookups can tell apart
            // controls that share a name on different forms.
            string formName = treeList.FindFormName();
            TableControlData autTable = new TableControlData(formName)
            {
                Name = treeList.Name,
                Enabled = treeList.Enabled,
                Text = treeList.Text,
                Visible = treeList.Visible,
                Parent = treeList.Parent != null ? treeList.Parent.Name : string.Empty,
                Type = treeList.GetType().FullName
            };

            // Counts visible columns only, so a hidden column leaves no gap. The third visible
            // column gets Index 2 even if hidden columns come before it.
            int headerIndex = 0;
            foreach (TreeListColumn column in treeList.Columns)
            {
                if (!column.Visible)
                    continue;

                TableHeaderControlData autTableHeader = new TableHeaderControlData(formName)
                {
                    HeaderText = column.Caption,
                    Index = headerIndex,
                    Name = column.Name,
                    Enabled = true,
                    Text = column.Caption,
                    Visible = true,
                    Parent = autTable.Name,
                    Type = typeof(TreeListColumn).FullName
                };

                // The header is added before its cells, and each cell refers back to this same
                // header object.
                autTable.TableHeaderControls.Add(autTableHeader);

                // Numbering restarts at 0 for each column, so a node has the same RowNumber under
                // every column.
                var rowIndex = 0;
                // Root nodes are ordered by Id, not by display order. GetNode sorts the same way,
                // so a RowNumber recorded here resolves to the same node later.
                foreach (var node in treeList.Nodes.OrderBy(x => x.Id))
                {
                    FillTreeListNode(node, column, formName, autTableHeader, autTable, ref rowIndex);
                    // FillTreeListNode leaves rowIndex on the last row it numbered, so this step
                    // moves it to the next root. With roots A (children B, C) and D, the rows are
                    // A=0, B=1, C=2, D=3.
                    rowIndex++;
                }

                headerIndex++;
            }

            autControlBase.AutomationControls.Add(autTable);
        }

        /// <summary>
        /// Records one cell for the node in the given column, then recurses into the children,
        /// sorted by Id. The shared rowIndex is advanced before each child, which gives a
        /// depth-first pre-order count.
        /// </summary>
        private static void FillTreeListNode(TreeListNode treeListNode, TreeListColumn column, string formName, TableHeaderControlData autTableHeader, TableControlData treeListTable, ref int rowIndex)
        {
            // A null value becomes an empty Value, while Text still comes from GetDisplayText and
            // may differ from Value.
            var value = treeListNode.GetValue(column);
            // The cell Name is the node Id, not the row number. RowNumber is what the action
            // methods use to find the node again.
            var autCell = new TableCellControlData(formName)
            {
                RowNumber = rowIndex,
                Value = value == null ? string.Empty : value.ToString(),
                TableHeaderControl = autTableHeader,
                Name = treeListNode.Id.ToString(),
                Enabled = true,
                Text = treeListNode.GetDisplayText(column),
                Visible = true,
                Parent = treeListTable.Name,
                Type = treeListNode.GetType().FullName
            };

            treeListTable.ControlTableCells.Add(autCell);

            // All descendants are numbered whether they are expanded or not, so hidden rows still
            // take row numbers.
            if (treeListNode.HasChildren)
            {
                foreach (var childNode in treeListNode.Nodes.OrderBy(x => x.Id))
                {
                    rowIndex++;
                    FillTreeListNode(childNode, column, formName, autTableHeader, treeListTable, ref rowIndex);
                }
            }
        }

        /// <summary>
        /// Finds the tree by the cell's recorded Parent name, searching all nested controls. If
        /// several controls share the name, the first match is used. The node is then located by
        /// RowNumber.
        /// </summary>
        public static WinFormActionResultBaseData TreeListNodeSelect(Control controlParent, TableCellControlData autControlTableCell)
        {
            var controls = controlParent.Controls.Find(autControlTableCell.Parent, true);
            if (controls.Length != 0)
            {
                try
                {
                    // A control with this name that is not a TreeList makes the cast throw, which
                    // is reported as ErrorLeftClick.
                    TreeList treeList = (TreeList)controls[0];

                    TreeListNode node = GetNode(treeList, autControlTableCell.RowNumber);

                    // A RowNumber beyond the last pre-order row gives a null node, which is
                    // reported as not found.
                    if (node == null)
                        return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                    // The toggle is queued on the UI thread and not awaited, so SuccessLeftClick is
                    // returned before the change is applied, and an exception raised inside the
                    // lambda is not caught by the catch below.
                    treeList.SafeInvokeAsync(x =>
                    {
                        node.Selected = !node.Selected;
                        // A parent node is expanded, and its whole subtree is checked or unchecked
                        // based on its own current check state. A leaf simply flips its check box.
                        if (node.HasChildren)
                        {
                            node.Expanded = true;
                            if (node.Checked)
                                node.UncheckAll();
                            else
                                node.CheckAll();
                        }
                        else
                        {
                            node.Checked = !node.Checked;
                        }
                    });

                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                }
                catch (Exception e)
                {
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
                }
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// Selects and focuses the node found by RowNumber, then raises the tree's OnDoubleClick by
        /// reflection. The work is queued on the tree's thread, and success is returned without
        /// waiting for it.
        /// </summary>
        public static WinFormActionResultBaseData TreeListNodeDoubleClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var controls = controlParent.Controls.Find(autControlTableCell.Parent, true);
            if (controls.Length != 0)
            {
                try
                {
                    TreeList treeList = (TreeList)controls[0];

                    TreeListNode node = GetNode(treeList, autControlTableCell.RowNumber);

                    if (node == null)
                        return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                    treeList.SafeInvokeAsync(x =>
                    {
                        node.Selected = true;

                        // Focusing the node before the double-click lets handlers that read
                        // FocusedNode see the intended row.
                        treeList.FocusedNode = node;

                        BeginOnDoubleClick(treeList);
                    });

                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessDoubleLeftClick);
                }
                catch (Exception e)
                {
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorDoubleLeftClick, e.Message);
                }
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }
        #endregion

        /// <summary>
        /// Calls the control's OnDoubleClick through reflection with a left-button MouseEventArgs.
        /// The position is the control's Location, which is measured in its parent's coordinates
        /// rather than at a node.
        /// </summary>
        private static void BeginOnDoubleClick(Control control)
        {
            var methodInfo = control.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            methodInfo.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, control.Location.X, control.Location.Y, 0) });
        }

        /// <summary>
        /// Resolves a pre-order row number to a node, using the same counting as FillTreeList and
        /// FillTreeListNode. It returns null when the number is past the last row or negative.
        /// </summary>
        private static TreeListNode GetNode(TreeList treeList, int searchedIndex)
        {
            var index = 0;

            foreach (var node in treeList.Nodes.OrderBy(x => x.Id))
            {
                var treeListNode = GetNode(node, searchedIndex, ref index);

                // The overload below leaves index on the last row of the subtree it walked, so
                // this step moves it to the next root, as in FillTreeList.
                index++;

                if (treeListNode != null)
                    return treeListNode;
            }

            return null;
        }

        /// <summary>
        /// Returns this node if index has reached the target. Otherwise it searches the children in
        /// Id order, advancing index before each one, and returns the first match or null.
        /// </summary>
        private static TreeListNode GetNode(TreeListNode treeListNode, int searchedIndex, ref int index)
        {
            if (index == searchedIndex)
                return treeListNode;

            if (treeListNode.HasChildren)
            {
                foreach (var childNode in treeListNode.Nodes.OrderBy(x => x.Id))
                {
                    index++;

                    TreeListNode child = GetNode(childNode, searchedIndex, ref index);

                    if (child != null)
                        return child;
                }
            }

            return null;
        }

        #region - XtraGrid -
        /// <summary>
        /// The cell Type becomes the control's full type name plus "." plus controlTypeName.
        /// Nothing is added when MainView is not a GridView. Header and cell collection runs on the
        /// control's thread, and only then is the table appended to the caller's list.
        /// </summary>
        public static void FillGridControl(Control control, WinFormControlBaseData autControlBase, string controlTypeName)
        {
            controlTypeName = control.GetType().FullName + "." + controlTypeName;
            var gridControl = (GridControl)control;
            var gridView = gridControl.MainView as GridView;
            if (gridView == null) return;
            string formName = control.FindFormName();
            TableControlData autTable = new TableControlData(formName)
            {
                Name = control.Name,
                Enabled = control.Enabled,
                Location = control.Location,
                Size = control.Size,
                Text = control.Text,
                Visible = control.Visible,
                Parent = control.Parent != null ? control.Parent.Name : string.Empty,
                Type = control.GetType().FullName
            };

            // The fill is routed through the control's invoke helper because the grid view's rows,
            // values and detail views are read here.
            control.SafeInvoke(x => FillGridControl(gridView, autTable, formName, controlTypeName));
            autControlBase.AutomationControls.Add(autTable);
        }

        /// <summary>
        /// Adds a header and up to 100 cells for each visible column. It then expands every row's
        /// detail relations and fills each detail GridView into the same table, so detail headers
        /// and cells follow those of the master.
        /// </summary>
        private static void FillGridControl(GridView gridView, TableControlData autTable, string formName, string controlTypeName)
        {
            foreach (GridColumn column in gridView.Columns)
            {
                if (!column.Visible)
                    continue;

                // A column with no Caption falls back to GetTextCaption, so the header is not
                // blank.
                var columnCaption = string.IsNullOrEmpty(column.Caption) ? column.GetTextCaption() : column.Caption;
                // Index stores the column's AbsoluteIndex. The action methods later use it to
                // index gridView.Columns.
                TableHeaderControlData autTableHeader = new TableHeaderControlData(formName)
                {
                    HeaderText = columnCaption,
                    Index = column.AbsoluteIndex,
                    Name = column.Name,
                    Enabled = true,
                    Text = columnCaption,
                    Visible = true,
                    Parent = autTable.Name,
                    Type = typeof(GridColumn).FullName
                };
                autTable.TableHeaderControls.Add(autTableHeader);

                // RowNumber is this loop counter, while the value is read from the visible row
                // handle for this position, which can differ when rows are sorted or grouped.
                for (int rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
                {
                    var rowVisible = gridView.GetVisibleRowHandle(rowHandle);
                    object value = gridView.GetRowCellValue(rowVisible, column);

                    // Values containing characters not allowed in XML make VerifyXmlChars throw,
                    // and they are stored as empty. A null value is also stored as empty.
                    try
                    {
                        if (value == null)
                            value = string.Empty;
                        else
                            System.Xml.XmlConvert.VerifyXmlChars(value.ToString());
                    }
                    catch (System.Xml.XmlException)
                    {
                        value = string.Empty;
                    }

                    // The cell Name joins row, column and value. For row 3, column 2 and value
                    // "abc" it is cell3x2:abc.
                    TableCellControlData autCell = new TableCellControlData(formName)
                    {
                        RowNumber = rowHandle,
                        TableHeaderControl = autTableHeader,
                        Value = value.ToString(),
                        Name = string.Format("cell{0}x{1}:{2}", rowHandle, column.AbsoluteIndex, value),
                        Enabled = true,
                        Text = value.ToString(),
                        Visible = true,
                        Parent = autTable.Name,
                        Type = controlTypeName
                    };
                    autTable.ControlTableCells.Add(autCell);

                    // Stops after rowHandle 99, so each column records rows 0 to 99 at most. The
                    // relation walk below has no such limit.
                    if (rowHandle == 99) // 100 rows to display
                    {
                        break;
                    }
                }
            }

            for (int rowHandle = 0; rowHandle < gridView.RowCount; rowHandle++)
            {
                var rowVisible = gridView.GetVisibleRowHandle(rowHandle);
                GetGridControlRelation(gridView, rowVisible, autTable, formName, controlTypeName);
            }
        }

        /// <summary>
        /// Expands each relation of a master row, from the last relation to the first, and fills
        /// every detail view that is a GridView. BeginUpdate and EndUpdate wrap the expansions, and
        /// the finally makes sure EndUpdate runs even if filling throws.
        /// </summary>
        private static void GetGridControlRelation(GridView gridView, int rowHandle, TableControlData autTable, string formName, string controlTypeName)
        {
            gridView.BeginUpdate();
            try
            {
                int relCount = gridView.GetRelationCount(rowHandle);
                for (int relIndex = relCount - 1; relIndex >= 0; relIndex--)
                {
                    gridView.ExpandMasterRow(rowHandle, relIndex);
                    // Relations whose detail view is not a GridView are expanded but record
                    // nothing.
                    var detailView = gridView.GetDetailView(rowHandle, relIndex) as GridView;
                    if (detailView != null)
                    {
                        // FillGridControl walks the detail rows' own relations in turn.
                        FillGridControl(detailView, autTable, formName, controlTypeName);
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// Finds the grid on the recorded form and waits up to 10 seconds, one second at a time,
        /// for its handle. It then locates the cell's bounds and raises the grid's row-cell-click
        /// handler with a left-click at the cell's top-left corner.
        /// </summary>
        public static WinFormActionResultBaseData GridControlCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var gridControl = GetGridControl(autControlTableCell, controlParent, new System.Collections.ArrayList());

            if (gridControl == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            try
            {
                int tryForHandle = 10;
                while (!gridControl.IsHandleCreated && tryForHandle > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    tryForHandle--;
                }

                GridCellInfo cell = GetGridControlCell(gridControl, autControlTableCell);

                if (cell == null)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                object args = new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new DevExpress.Utils.DXMouseEventArgs(MouseButtons.Left, 1, cell.Bounds.Location.X, cell.Bounds.Location.Y, 0),
                                                                                       autControlTableCell.RowNumber, cell.Column);

                // The handler is looked up by name among non-public instance methods. If it cannot
                // be found, the cell is only selected, on the calling thread, and success is still
                // reported.
                var methodInfo = gridControl.GetType().GetMethod("OnGridRowCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (methodInfo != null)
                    gridControl.SafeInvoke(x => { methodInfo.Invoke(gridControl, new object[] { (GridView)gridControl.MainView, args }); });
                else
                {
                    ((GridView)gridControl.MainView).SelectCell(autControlTableCell.RowNumber, cell.Column);
                }

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);

            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }
        }

        /// <summary>
        /// Searches for the first GridControl, or a subclass, with the given name that is not
        /// already in excludeObjects. A match on another form is added to excludeObjects, and the
        /// search is repeated until one on onFormName is found or none is left. When onFormName is
        /// null or empty, every match is excluded and the result is null.
        /// </summary>
        public static GridControl GetGridControl(string parent, string onFormName, Control controlParent, System.Collections.ArrayList excludeObjects)
        {
            var controls = controlParent.Controls.Find(parent, true);
            if (controls.Length == 0)
                return null;

            // Controls with this name that are not grids are ignored, rather than cast.
            var control = controls.FirstOrDefault(x => (x.GetType() == typeof(GridControl) || x.GetType().IsSubclassOf(typeof(GridControl))) && !excludeObjects.Contains(x));
            if (control == null)
                return null;

            string form = control.FindFormName();
            if (string.IsNullOrEmpty(onFormName) || !form.Equals(onFormName))
            {
                excludeObjects.Add(control);
                return GetGridControl(parent, onFormName, controlParent, excludeObjects);
            }

            return (GridControl)control;
        }

        private static GridControl GetGridControl(TableCellControlData autControlTableCell, Control controlParent, System.Collections.ArrayList excludeObjects)
        {
            return GetGridControl(autControlTableCell.Parent, autControlTableCell.OnFormName, controlParent, excludeObjects);
        }

        /// <summary>
        /// Tries up to five times, one second apart, to focus the row and column, open the editor
        /// and read the cell layout. It tries the recorded row number first, then the visible row
        /// handle, then GetRowHandle. It returns null if all attempts fail; each attempt runs on
        /// the control's thread and the wait between them off it, so the layout can update.
        /// </summary>
        private static GridCellInfo GetGridControlCell(GridControl gridControl, TableCellControlData autControlTableCell)
        {
            // Five attempts with a one-second sleep after each failure make a wait of about five
            // seconds at most before null is returned.
            GridCellInfo cell = null;
            int tryForHandle = 5;
            while (cell == null && tryForHandle > 0)
            {
                gridControl.SafeInvoke(x =>
                {
                    gridControl.ForceInitialize();
                    gridControl.Focus();

                    GridView gridView = gridControl.MainView as GridView;
                    // The row and column come from the recorded cell. TableHeaderControl.Index is
                    // used as the position in Columns, matching the AbsoluteIndex saved by
                    // FillGridControl.
                    gridView.FocusedRowHandle = autControlTableCell.RowNumber;
                    gridView.FocusedColumn = gridView.Columns[autControlTableCell.TableHeaderControl.Index];
                    // The editor is shown and the view info is read on the same pass, so the cell
                    // bounds reflect the row that was just focused.
                    gridControl.DefaultView.ShowEditor();

                    var column = ((GridView)gridControl.MainView).Columns[autControlTableCell.TableHeaderControl.Index];
                    var viewInfo = (GridViewInfo)gridControl.MainView.GetViewInfo();
                    cell = viewInfo.GetGridCellInfo(autControlTableCell.RowNumber, column);
                    if (cell == null)
                    {
                        var visibleRowHandle = ((GridView)gridControl.MainView).GetVisibleRowHandle(autControlTableCell.RowNumber);
                        cell = viewInfo.GetGridCellInfo(visibleRowHandle, column);

                        if (cell == null)
                        {
                            visibleRowHandle = gridView.GetRowHandle(autControlTableCell.RowNumber);
                            cell = viewInfo.GetGridCellInfo(visibleRowHandle, column);
                        }
                    }
                });

                if (cell == null)
                {
                    tryForHandle--;
                    System.Threading.Thread.Sleep(1000);
                }
            }

            return cell;
        }

        /// <summary>
        /// Writes text into the recorded row and column of the focused view, not the main view.
        /// </summary>
        public static WinFormActionResultBaseData RMSXtraGridCellTypeText(TableCellControlData autControlTableCell, Control controlParent, string text)
        {
            var gridControl = GetGridControl(autControlTableCell, controlParent, new System.Collections.ArrayList());

            if (gridControl == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            try
            {
                // The cast gives null when the focused view is not a GridView. The resulting
                // exception is caught and reported as ErrorSetText.
                GridView gridView = gridControl.FocusedView as GridView;
                gridView.FocusedRowHandle = autControlTableCell.RowNumber;
                // SetRowCellValue takes the recorded row number directly as the row handle.
                gridView.SetRowCellValue(autControlTableCell.RowNumber, gridView.Columns[autControlTableCell.TableHeaderControl.Index], text);

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, e.Message);
            }
        }
        #endregion

        #region - RMSCheckedListBox -
        /// <summary>
        /// Adds one ListBoxItemData for each item, in list order. The name is
        /// rmsCheckedListBoxItemName plus the index, so "Item" gives Item0, Item1, and so on. The
        /// item's current checked state is recorded with it. Any other control type throws
        /// ArgumentException.
        /// </summary>
        public static void FillRMSCheckedListBox(Control control, WinFormControlBaseData autControlBase, string rmsCheckedListBoxItemName)
        {
            if (!(control is RMSCheckedListBox checkedListBox))
                throw new ArgumentException("Controle não é do tipo RMSCheckedListBox");

            string formName = control.FindFormName();

            for (int index = 0; index < checkedListBox.Items.Count; index++)
            {
                ListBoxItemData autListBoxItem = new ListBoxItemData(rmsCheckedListBoxItemName + index.ToString(),
                                                                         checkedListBox.Items[index].ToString(),
                                                                         control.Name,
                                                                         control.GetType().FullName + "." + rmsCheckedListBoxItemName,
                                                                         index,
                                                                         checkedListBox.GetItemChecked(index))
                {
                    OnFormName = formName
                };

                autControlBase.AutomationControls.Add(autListBoxItem);
            }
        }

        /// <summary>
        /// Finds the list by the item's Parent name, selects the recorded index and sets the check
        /// state opposite to the recorded Value. An item recorded as checked becomes unchecked. The
        /// change is written through the first data binding, if there is one, and the form then
        /// gets focus.
        /// </summary>
        public static WinFormActionResultBaseData RMSCheckedListBoxItemClick(Control controlParent, ListBoxItemData autListBoxItem)
        {
            var controls = controlParent.Controls.Find(autListBoxItem.Parent, true);
            if (controls.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            // The first control with the name is cast without a type check. A non-matching type
            // throws here, before the try, so it is not turned into an error result.
            var rmsCheckedListBox = (RMSCheckedListBox)controls.First();
            try
            {
                // An Index past the last item reports ErrorControlNotFound instead of throwing.
                if (rmsCheckedListBox.Items.Count < autListBoxItem.Index + 1)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                rmsCheckedListBox.SafeInvoke(x =>
                {
                    rmsCheckedListBox.SelectedIndex = autListBoxItem.Index;
                    rmsCheckedListBox.SelectedItem = rmsCheckedListBox.Items[autListBoxItem.Index];
                    // Value is cast to bool, so a recorded value that is not a bool makes this
                    // throw.
                    rmsCheckedListBox.SetItemCheckState(autListBoxItem.Index, (bool)autListBoxItem.Value ? CheckState.Unchecked : CheckState.Checked);

                    // Only the first binding is written, which pushes the new check state to its
                    // data source.
                    if(rmsCheckedListBox.DataBindings.Count > 0)
                        rmsCheckedListBox.DataBindings[0].WriteValue();

                    Form Form = rmsCheckedListBox.FindForm();
                    if (Form != null)
                        AlraLioClick.Focus(Form);
                });

                // Refresh runs on the calling thread after the invoke, to repaint the list with
                // its new state.
                rmsCheckedListBox.Refresh();
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }
        }
        #endregion

        /// <summary>
        /// Like GridControlCellClick, but it raises OnDoubleClick asynchronously, with the cell's
        /// top-left corner as the mouse position. The result is returned before the double-click
        /// runs, and it reports SuccessDoubleLeftClick.
        /// </summary>
        public static WinFormActionResultBaseData GridControlCellDoubleClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            // The lookup, handle wait and cell search are the same as in GridControlCellClick, so
            // any failure before the double-click is reported the same way.
            var gridControl = GetGridControl(autControlTableCell, controlParent, new System.Collections.ArrayList());

            if (gridControl == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            try
            {
                int tryForHandle = 10;
                while (!gridControl.IsHandleCreated && tryForHandle > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    tryForHandle--;
                }

                GridCellInfo cell = GetGridControlCell(gridControl, autControlTableCell);

                if (cell == null)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                // The mouse position is the cell's top-left corner, taken from GridCellInfo bounds
                // in grid coordinates.
                object args = new MouseEventArgs(MouseButtons.Left, 1, cell.Bounds.Location.X, cell.Bounds.Location.Y, 0);
                // Unlike the single click, this search includes public methods, and a grid without
                // OnDoubleClick falls back to selecting the cell on the calling thread.
                var methodInfo = gridControl.GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (methodInfo != null)
                    gridControl.SafeInvokeAsync(x => { methodInfo.Invoke(gridControl, new object[] { args }); });
                else
                {
                    ((GridView)gridControl.MainView).SelectCell(autControlTableCell.RowNumber, cell.Column);
                }

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessDoubleLeftClick);

            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorDoubleLeftClick, e.Message);
            }
        }
    }
}

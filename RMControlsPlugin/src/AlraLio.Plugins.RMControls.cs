/*
 * Drives automated clicks, typing and child discovery for WinForms controls from the RM.Lib
 * libraries. Each request is first reduced to an EnumRMControls member, either from the live
 * control's runtime class name or from the type name stored in automation data. That member is
 * then looked up in one of two static tables to pick a handler group, and a switch inside the
 * group picks the actual routine. Overloads that take automation data resolve the live control
 * under a parent with Controls.Find by name, so they depend on the names FillControl writes when
 * it builds child entries (items, nodes, cells, renamed inner controls). Work on the control
 * itself is posted through SafeInvoke or SafeInvokeAsync, and results come back as
 * WinFormActionResultBaseData codes instead of exceptions wherever a try/catch surrounds the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using RM.Lib.WinForms;
using RM.Lib.WinForms.Controls;
using RM.Lib.WinForms.RMSXtraGrid;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;
using Control = System.Windows.Forms.Control;
using CommonControlsPlugin;
using TabPage = RM.Lib.WinForms.RMSTabPage;

namespace RMControlsPlugin
{

    /// <summary>
    /// Holds no instance state: the only fields are the two static readonly dispatch tables. The
    /// same instance can therefore serve every call, and the order in which its public methods are
    /// called does not matter, except that the data-based overloads need names produced by
    /// FillControl.
    /// </summary>
    [AlraLioPlugin(Namespace = "RM.Lib.WinForms")]
    [AlraLioPlugin(Namespace = "RM.Lib.WinForms.Controls")]
    [AlraLioPlugin(Namespace = "RM.Lib.WinForms.RMSXtraGrid")]
    public class RMControls : IAlraLioControlInfo, IAlraLioControlLeftClick, IAlraLioControlTypeText
    {
        #region LeftClick

        /// <summary>
        /// Maps a live control to its enum member by runtime class name, ignoring case, so a class
        /// called RMSListBox maps to EnumRMControls.RMSListBox. Any class name without a member
        /// maps to None, and FillControl's switch ignores None.
        /// </summary>
        private EnumRMControls GetEnumControl(Control control)
        {
            var res = EnumRMControls.None;
            string originalControlType = control.GetType().Name;
            // On failure TryParse already leaves res at default(EnumRMControls), which is None, so
            // the reset below only restates that value.
            bool conversionResult = Enum.TryParse(originalControlType, true, out res);
            if (!conversionResult)
                res = EnumRMControls.None;

            return res;
        }

        /// <summary>
        /// Click entry point for a live control. The enum member found from the class name selects
        /// a key in DictionaryControlClick, and that key selects the handler.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control control)
        {
            EnumRMControls rmControlType;
            // The match uses the runtime class name. A subclass or a renamed class gets
            // ErrorNotImplemented instead of falling back to its base class.
            var conversionResult = Enum.TryParse(control.GetType().Name, true, out rmControlType);    //Parse ControlName
            if (!conversionResult)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // FirstOrDefault on the dictionary returns a default KeyValuePair when the member is
            // in no list, and that pair's Key is PerformClick, the first enum member. A parsable
            // type that is in no list, such as RMSTreeView, therefore takes the reflective
            // PerformClick path below.
            var result = DictionaryControlClick.FirstOrDefault(x => (x.Value).Exists(y => y == rmControlType));

            switch (result.Key)
            {
                case RmMethodNameToClick.PerformClick:
                    return PerformClick(control);
                case RmMethodNameToClick.Focus:
                    return Focus(control, rmControlType);
                case RmMethodNameToClick.OnClick:
                    return OnClick(control, rmControlType);
                case RmMethodNameToClick.CheckUncheck:
                    return CheckUncheck(control);
                case RmMethodNameToClick.SelectTab:
                    // The cast relies on the parsed name being RMSTabPage, the only member in the
                    // SelectTab list, and TabPage is aliased to RMSTabPage in the usings.
                    return SelectRMSTabPage((TabPage)control);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Toggles instead of setting a state: each call flips the current value. A plain CheckBox
        /// goes to AlraLioClick.CheckUncheck. An RMSCheckButton is flipped on its own thread, and
        /// any other control gets ErrorNotImplemented.
        /// </summary>
        private WinFormActionResultBaseData CheckUncheck(Control control)
        {
            if (control is CheckBox)
            {
                return AlraLioClick.CheckUncheck((CheckBox)control);
            }
            if (control is RMSCheckButton)
            {
                // The flip is posted without waiting, so the SuccessLeftClick returned by the
                // lambda is not the value this method returns. What comes back is whatever
                // SafeInvokeAsync returns.
                return control.SafeInvokeAsync((ct) =>
                {
                    var ccb = (ct as RMSCheckButton);
                    ccb.Checked = !ccb.Checked;

                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                });
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Click entry point for recorded automation data. Here the type comes from the stored type
        /// name instead of a live control, and every handler first locates the real control under
        /// controlParent. This overload has no cases for the CheckUncheck, OnClick or SelectTab
        /// keys, so those types end at the ErrorNotImplemented return below.
        /// </summary>
        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            EnumRMControls rmControlType;
            var Conversionresult = Enum.TryParse(autControlBase.GetTypeName(), true, out rmControlType);    //Parse ControlName
            if (!Conversionresult)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // A type in no list gets the default key PerformClick. This overload's PerformClick
            // returns ErrorNotImplemented for any type it does not name.
            var result = DictionaryControlClick.FirstOrDefault(x => (x.Value).Exists(y => y == rmControlType));

            switch (result.Key)
            {
                case RmMethodNameToClick.PerformClick:
                    return PerformClick(controlParent, autControlBase, rmControlType);
                case RmMethodNameToClick.OnCellClick:
                    return OnCellClick(rmControlType, controlParent, autControlBase);
                case RmMethodNameToClick.Custom:
                    return CustomClick(controlParent, autControlBase, rmControlType);
                case RmMethodNameToClick.Focus:
                    return Focus(controlParent, rmControlType, autControlBase);
            }


            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Finds the target by its stored Name anywhere under controlParent (searchAllChildren is
        /// true) and focuses the first match. The case list matches the Focus list in
        /// DictionaryControlClick.
        /// </summary>
        private WinFormActionResultBaseData Focus(Control controlParent, EnumRMControls rmControl, WinFormControlBaseData autControlBase)
        {
            // If several descendants share the name, only find[0] is used.
            var find = controlParent.Controls.Find(autControlBase.Name, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            var control = find[0];
            switch (rmControl)
            {
                case EnumRMControls.RMSComboBox:
                case EnumRMControls.RMSTextEdit:
                case EnumRMControls.RMSTextBox:
                case EnumRMControls.RMSCodeTextBox:
                case EnumRMControls.RMSMaskedTextBox:
                case EnumRMControls.RMSNumericUpDown:
                case EnumRMControls.RMSDateTimePicker:
                case EnumRMControls.DateTimePickerTextBox:
                case EnumRMControls.RMSTimeTextBox:
                case EnumRMControls.RMSRadioGroup:
                    return AlraLioClick.Focus(control);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Posts the tab switch to the tab control that owns the page. The catch only sees
        /// exceptions raised while posting the call.
        /// </summary>
        private WinFormActionResultBaseData SelectRMSTabPage(TabPage tabPage)
        {
            WinFormActionResultBaseData result;
            try
            {
                // The tab switch is posted without waiting for it, so this returns SuccessLeftClick
                // even if the selection later fails on the UI thread.
                tabPage.TabControl.SafeInvokeAsync(r =>
                {
                    tabPage.TabControl.SelectedTabPage = tabPage;
                });

                result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Routes table clicks by element kind. Cell types and TreeListNode need automation data of
        /// type TableCellControlData, while column types need TableHeaderControlData, because each
        /// branch casts autControlBase before calling.
        /// </summary>
        private WinFormActionResultBaseData OnCellClick(EnumRMControls rmControlType,
            Control controlParent, WinFormControlBaseData autControlBase)
        {
            switch (rmControlType)
            {
                case EnumRMControls.RMSDataGridViewCell:

                    return RMSDataGridViewCellClick(controlParent, (TableCellControlData)autControlBase);

                case EnumRMControls.RMSDataGridCheckListCell:
                case EnumRMControls.RMSDataGridListCell:

                    return RMSDataGridCheckListCellClick(controlParent, (TableCellControlData)autControlBase);

                case EnumRMControls.RMSDataGridViewOLDCell:

                    return RMSDataGridViewOLDCellClick(controlParent, (TableCellControlData)autControlBase);

                case EnumRMControls.RMSDataGridViewOLDColumn:
                case EnumRMControls.RMSDataGridCheckListColumn:
                case EnumRMControls.RMSDataGridViewColumn:
                case EnumRMControls.RMSDataGridListColumn:

                    // All four column types share one header routine. The grid is found by the
                    // header's Parent name and treated as a plain DataGridView.
                    return RMSDataGridColumnHeaderClick(controlParent, (TableHeaderControlData)autControlBase);

                case EnumRMControls.TreeListNode:

                    // TreeListNode goes to the shared CommonControls routine, the same library
                    // that FillControl uses for RMSTreeList.
                    return CommonControls.TreeListNodeSelect(controlParent, (TableCellControlData)autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Looks up the grid named by the header's Parent anywhere under controlParent. It returns
        /// ErrorControlNotFound when no such control exists and otherwise hands the header to the
        /// ColumnHeaderClick extension.
        /// </summary>
        private WinFormActionResultBaseData RMSDataGridColumnHeaderClick(Control controlParent, TableHeaderControlData autControlTableHeader)
        {
            var find = controlParent.Controls.Find(autControlTableHeader.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);


            return ((DataGridView)find[0]).ColumnHeaderClick(autControlTableHeader);
        }

        /// <summary>
        /// Cells of the older grid type take the CellClick path, while the newer grid and
        /// check-list types go through CellMouseClick.
        /// </summary>
        private WinFormActionResultBaseData RMSDataGridViewOLDCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var find = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);


            return DataGridViewExtensions.CellClick((DataGridView)find[0], autControlTableCell);
        }

        /// <summary>
        /// The grid named by the cell's Parent is cast first to RMSDataGridView and then to
        /// DataGridView for the extension call. A control of another class under that name fails at
        /// the first cast.
        /// </summary>
        private WinFormActionResultBaseData RMSDataGridViewCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var find = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            var result = (RMSDataGridView)find[0];

            return DataGridViewExtensions.CellMouseClick(result as DataGridView, autControlTableCell, 1);
        }

        /// <summary>
        /// Serves both RMSDataGridCheckListCell and RMSDataGridListCell. Unlike the routine above,
        /// it casts the found control straight to DataGridView.
        /// </summary>
        private WinFormActionResultBaseData RMSDataGridCheckListCellClick(Control controlParent, TableCellControlData autControlTableCell)
        {
            var find = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            return DataGridViewExtensions.CellMouseClick((DataGridView)find[0], autControlTableCell, 1);
        }

        /// <summary>
        /// Handles item-level types whose owner control has to be found first: tree nodes and list
        /// box items. Each one is located through its Parent name.
        /// </summary>
        private WinFormActionResultBaseData CustomClick(
            Control controlParent, WinFormControlBaseData autControlBase,
            EnumRMControls rmControlType)
        {
            switch (rmControlType)
            {
                case EnumRMControls.RMSTreeNode:

                    return RMSTreeNodeClick(controlParent, autControlBase);

                case EnumRMControls.RMSListBoxItem:

                    return RMSListBoxItemClick(controlParent, autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// The list box is the control named by the item's Parent. The item data must be a
        /// ListBoxItemData, as written by FillRMSListBox.
        /// </summary>
        private WinFormActionResultBaseData RMSListBoxItemClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            var find = controlParent.Controls.Find(autControlBase.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            return ControlExtensions.Click(find[0] as ListBox, (ListBoxItemData)autControlBase);
        }

        /// <summary>
        /// Returns ErrorControlNotFound both when the tree view is missing and when no node with
        /// the stored Name exists, so the two cases look the same to the caller.
        /// </summary>
        private WinFormActionResultBaseData RMSTreeNodeClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            var find = controlParent.Controls.Find(autControlBase.Parent, true);

            if (find.Length != 0)
            {
                // Only root nodes are iterated here. Each root's subtree is searched by
                // ControlFinder.FindTreeNode, and the first root whose subtree holds the name
                // wins.
                foreach (TreeNode node in ((TreeView)find[0]).Nodes)
                {
                    var nodeFound = ControlFinder.FindTreeNode(node, autControlBase.Name);
                    if (nodeFound != null)
                    {
                        return AlraLioClick.LeftClick(nodeFound, (TreeView)find[0]);
                    }
                }
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// Adds child automation entries to autControlBase for container controls, choosing the
        /// builder from the live control's class name. Class names with no case here, including any
        /// that parse to None, add nothing.
        /// </summary>
        public void FillControl(Control control, WinFormControlBaseData autControlBase)
        {
            // The item, cell and node names passed down are the ones the click and typing
            // dictionaries dispatch on. Composite controls (lookups, the login form) get unique
            // names for their inner controls.
            switch (GetEnumControl(control))
            {
                case EnumRMControls.RMSComboBox:
                    FillRMSComboBox((RMSComboBox)control, autControlBase);
                    break;
                case EnumRMControls.RMSCheckedListBox:
                    CommonControls.FillRMSCheckedListBox(control, autControlBase, EnumRMControls.RMSCheckedListBoxItem.ToString());
                    break;
                case EnumRMControls.RMSXtraGrid:
                    CommonControls.FillGridControl(control, autControlBase, EnumRMControls.RMSXtraGridCell.ToString());
                    break;
                case EnumRMControls.RMSTreeList:
                    CommonControls.FillTreeList((TreeList)control, autControlBase);
                    break;
                case EnumRMControls.RMSTreeView:
                    FillRMSTreeView(control, autControlBase);
                    break;
                case EnumRMControls.RMSToolStrip:
                    FillRMSToolStrip(control, autControlBase);
                    break;
                case EnumRMControls.RMSListBox:
                    FillRMSListBox((RMSListBox)control, autControlBase);
                    break;
                case EnumRMControls.RMSDataGridView:
                    FillRMSDataGridView(control, autControlBase);
                    break;
                case EnumRMControls.RMSDataGridViewOLD:
                    FillRMSDataGridViewOLD(control, autControlBase);
                    break;
                case EnumRMControls.RMDataGridCheckList:
                case EnumRMControls.RMSDataGridCheckList:
                    FillRMSDataGridCheckList(control, autControlBase);
                    break;
                case EnumRMControls.RMSDataGridList:
                    FillRMSDataGridList((RMSDataGridList)control, autControlBase);
                    break;
                case EnumRMControls.RMSLookup:
                case EnumRMControls.RMSLookupEdit:
                case EnumRMControls.RMSFormLogin:
                    FillControlsWithChilds(control, autControlBase);
                    break;
            }
        }

        /// <summary>
        /// Builds the grid's cell and column entries through the Convert extension. The type names
        /// end with the enum member that the click and typing dispatch later parse.
        /// </summary>
        private void FillRMSDataGridList(RMSDataGridList rmsDataGridList, WinFormControlBaseData autControlBase)
        {
            // For a class RMSDataGridList in namespace N, the cell type becomes
            // "N.RMSDataGridList.RMSDataGridListCell" and the column type becomes
            // "N.RMSDataGridList.RMSDataGridListColumn".
            autControlBase.AutomationControls.Add(((DataGridView)rmsDataGridList).Convert(rmsDataGridList.GetType().FullName + "." + EnumRMControls.RMSDataGridListCell.ToString(),
                rmsDataGridList.GetType().FullName + "." + EnumRMControls.RMSDataGridListColumn.ToString()));
        }

        /// <summary>
        /// Creates one RMSListBoxItem entry per item, passing the item's index and the owning
        /// form's name.
        /// </summary>
        private void FillRMSListBox(RMSListBox rmsListBox, WinFormControlBaseData autControlBase)
        {
            string formName = rmsListBox.FindFormName();

            // Items take priority. Only when the box has no items is a DataTable data source used,
            // with one entry per row. Any other kind of data source adds nothing.
            if (rmsListBox.Items.Count > 0)
            {
                for (int i = 0; i < rmsListBox.Items.Count; i++)
                {
                    var ctrAut = rmsListBox.GetNewAutomationControl(EnumRMControls.RMSListBoxItem.ToString(), i, formName);
                    autControlBase.AutomationControls.Add(ctrAut);
                }
            }
            else if (rmsListBox.DataSource != null)
            {
                if (rmsListBox.DataSource is System.Data.DataTable)
                {
                    for (int i = 0; i < (rmsListBox.DataSource as System.Data.DataTable).Rows.Count; i++)
                    {
                        var ctrAut = rmsListBox.GetNewAutomationControl(EnumRMControls.RMSListBoxItem.ToString(), i, formName);
                        autControlBase.AutomationControls.Add(ctrAut);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one entry per root node only. Whether deeper nodes get entries depends on
        /// GetNewAutomationControl. The click side reaches deeper nodes through FindTreeNode.
        /// </summary>
        private void FillRMSTreeView(Control control, WinFormControlBaseData autControlBase)
        {
            string formName = control.FindFormName();

            foreach (TreeNode node in ((TreeView)control).Nodes)
            {
                var ctrAut = node.GetNewAutomationControl(formName);
                autControlBase.AutomationControls.Add(ctrAut);
            }
        }

        /// <summary>
        /// Walks every top-level item of the strip, and GetToolStripDropDownMenu recurses into the
        /// drop-downs. The strip's own Name is passed down as the Parent of every entry.
        /// </summary>
        private void FillRMSToolStrip(Control control, WinFormControlBaseData autControlBase)
        {
            string formName = control.FindFormName();

            foreach (var item in ((ToolStrip)control).Items)
            {
                GetToolStripDropDownMenu(item, autControlBase, control.Name, formName);
            }
        }

        /// <summary>
        /// Adds an entry for the item, then recurses into its drop-down items, attaching each child
        /// under the item's own entry. Parent stays the strip name at every depth. For strip "ts1"
        /// with a "File" menu containing "Open", File goes under autControlBase and Open goes under
        /// File's entry, and both have Parent "ts1".
        /// </summary>
        private void GetToolStripDropDownMenu(object toolStripItem, WinFormControlBaseData autControlBase, string parentName, string onFormName)
        {
            var ctrAut = ((ToolStripItem)toolStripItem).GetNewAutomationControl(onFormName);
            ctrAut.Parent = parentName;
            autControlBase.AutomationControls.Add(ctrAut);

            // ToolStripDropDownButton derives from ToolStripDropDownItem, so a button would also
            // pass the cast below.
            ToolStripDropDownButton toolStrip1 = toolStripItem as ToolStripDropDownButton;
            if (toolStrip1 != null)
                foreach (var item in toolStrip1.DropDownItems)
                    GetToolStripDropDownMenu(item, ctrAut, parentName, onFormName);

            ToolStripDropDownItem toolStrip2 = toolStripItem as ToolStripDropDownItem;
            // The toolStrip1 == null test keeps a drop-down button from being walked a second time
            // by this branch, which would add its children twice.
            if (toolStrip1 == null && toolStrip2 != null)
            {
                foreach (var item in toolStrip2.DropDownItems)
                {
                    GetToolStripDropDownMenu(item, ctrAut, parentName, onFormName);
                }
            }
        }

        /// <summary>
        /// Same pattern as FillRMSDataGridList with the RMSDataGridView suffixes. Those suffixes
        /// route later clicks to RMSDataGridViewCellClick or the header click, and route typing to
        /// GridViewTypeText.
        /// </summary>
        private void FillRMSDataGridView(Control control, WinFormControlBaseData autControlBase)
        {
            autControlBase.AutomationControls.Add(((DataGridView)control).Convert(control.GetType().FullName + "." + EnumRMControls.RMSDataGridViewCell.ToString(),
                control.GetType().FullName + "." + EnumRMControls.RMSDataGridViewColumn.ToString()));
        }

        /// <summary>
        /// Uses the OLD suffixes, so clicks reach RMSDataGridViewOLDCellClick and typing reaches
        /// RMSDataGridViewOLDTypeText.
        /// </summary>
        private void FillRMSDataGridViewOLD(Control control, WinFormControlBaseData autControlBase)
        {
            autControlBase.AutomationControls.Add(((DataGridView)control).Convert(control.GetType().FullName + "." + EnumRMControls.RMSDataGridViewOLDCell.ToString(),
                control.GetType().FullName + "." + EnumRMControls.RMSDataGridViewOLDColumn.ToString()));
        }

        /// <summary>
        /// Serves both RMDataGridCheckList and RMSDataGridCheckList. Either way the children carry
        /// the RMSDataGridCheckList cell and column suffixes.
        /// </summary>
        private void FillRMSDataGridCheckList(Control control, WinFormControlBaseData autControlBase)
        {
            autControlBase.AutomationControls.Add(((DataGridView)control).Convert(control.GetType().FullName + "." + EnumRMControls.RMSDataGridCheckListCell.ToString(),
                control.GetType().FullName + "." + EnumRMControls.RMSDataGridCheckListColumn.ToString()));
        }

        /// <summary>
        /// Walks the existing child entries instead of the live controls. Each entry whose Name is
        /// found under control gets a generated name, and the walk then recurses into that control
        /// with the entry's own children. Entries with no matching control keep their names and are
        /// not descended into.
        /// </summary>
        private void FillControlsWithChilds(Control control, WinFormControlBaseData autControlBase)
        {
            foreach (var child in autControlBase.AutomationControls)
            {

                var find = control.Controls.Find(child.Name, true);

                if (find.Length != 0)
                {
                    // The same generated name is written both to the live control's Name and to
                    // the entry, so a later Controls.Find by the entry's name finds the renamed
                    // control. For lookup "lkp" with an inner TextBox at TabIndex 2, both become
                    // "lkp_TextBox_2".
                    find[0].Name = child.Name = String.Format("{0}_{1}_{2}", control.Name, find[0].GetType().Name, find[0].TabIndex);

                    // FindRMSButton only retries a failed lookup for entries marked this way.
                    child.IsFakeName = true;

                    // The search for grandchildren starts at the just-renamed inner control, so
                    // names are composed level by level, for example "lkp_TextBox_2_Button_0".
                    FillControlsWithChilds(find[0], child);
                }
            }
        }

        /// <summary>
        /// Emits one RMSAutComboBoxItem entry per selectable value. Its Name is the text that
        /// RMSComboBoxItemClick later matches, its Parent is the combo box name, and index counts
        /// up from 0 in list order. The type name uses the combo box's Namespace plus the member
        /// name, not FullName as the grid builders do.
        /// </summary>
        private void FillRMSComboBox(RMSComboBox rmsComboBox, WinFormControlBaseData autControlBase)
        {
            int index = 0;
            string formName = rmsComboBox.FindFormName();

            foreach (var item in rmsComboBox.Items)
            {
                ComboBoxItemData autControlItem;
                // For a DataRowView item, the text is the first column of the row (Row[0]), not
                // DisplayMember. RMSComboBoxItemClick and FindComboBoxofItem compare against the
                // same column.
                if (item.GetType() == typeof(System.Data.DataRowView))
                {
                    autControlItem = ComboBoxItemData.GetNewAutComboBoxItem(((Control)rmsComboBox).Name,
                        ((System.Data.DataRowView)item).Row[0].ToString(), index, rmsComboBox.GetType().Namespace + "." + EnumRMControls.RMSAutComboBoxItem.ToString());
                }
                else
                {
                    autControlItem = ComboBoxItemData.GetNewAutComboBoxItem(((Control)rmsComboBox).Name,
                        item.ToString(), index, rmsComboBox.GetType().Namespace + "." + EnumRMControls.RMSAutComboBoxItem.ToString());
                }

                index++;
                autControlItem.OnFormName = formName;
                autControlBase.AutomationControls.Add(autControlItem);
            }

            // The DataTable fallback only runs when Items is empty, and here the text comes from
            // the DisplayMember column. The click side uses the same column in its own fallback.
            if (rmsComboBox.Items.Count == 0 && rmsComboBox.DataSource != null)
            {
                if (rmsComboBox.DataSource is System.Data.DataTable)
                {
                    foreach (System.Data.DataRow item in (rmsComboBox.DataSource as System.Data.DataTable).Rows)
                    {
                        // index continues from where the Items loop stopped. Because this branch
                        // needs Items.Count == 0, it starts at 0 here.
                        var autControlItem = ComboBoxItemData.GetNewAutComboBoxItem(((Control)rmsComboBox).Name,
                                item[rmsComboBox.DisplayMember].ToString(), index, rmsComboBox.GetType().Namespace + "." + EnumRMControls.RMSAutComboBoxItem.ToString());

                        index++;
                        autControlItem.OnFormName = formName;
                        autControlBase.AutomationControls.Add(autControlItem);
                    }
                }
            }
        }

        /// <summary>
        /// Only RMSRadioButton is routed here. The cast to RadioButton requires the live control to
        /// be one.
        /// </summary>
        private WinFormActionResultBaseData OnClick(Control control, EnumRMControls rmControl)
        {
            switch (rmControl)
            {
                case EnumRMControls.RMSRadioButton:

                    return RMSRadioButtonClick((RadioButton)control);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Checks the radio button and then writes the group's first data binding back to its
        /// source. A failure thrown by the synchronous SafeInvoke call becomes ErrorLeftClick.
        /// </summary>
        private WinFormActionResultBaseData RMSRadioButtonClick(RadioButton radioButton)
        {
            WinFormActionResultBaseData result;
            try
            {
                radioButton.SafeInvoke(r =>
                {
                    // Already on the control's thread here, so the check runs at once, before the
                    // DataBindings write below. A click checks the radio button, as a user's does.
                    radioButton.SafeInvokeAsync(radio => radio.Checked = true);

                    // The parent is cast to RMSRadioGroup. A radio button with any other parent
                    // throws here, and the catch below reports that as ErrorLeftClick.
                    var groupRadio = (RMSRadioGroup)(radioButton.Parent);
                    // Binding.WriteValue pushes the control's current value to the bound data
                    // source at once. Only the first binding is written.
                    if (groupRadio.DataBindings.Count > 0)
                        groupRadio.DataBindings[0].WriteValue();
                });

                result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Live-control twin of the Focus overload above. It has the same case list but no name
        /// lookup.
        /// </summary>
        private WinFormActionResultBaseData Focus(Control control, EnumRMControls rmControl)
        {
            switch (rmControl)
            {
                case EnumRMControls.RMSComboBox:
                case EnumRMControls.RMSTextEdit:
                case EnumRMControls.RMSTextBox:
                case EnumRMControls.RMSCodeTextBox:
                case EnumRMControls.RMSMaskedTextBox:
                case EnumRMControls.RMSNumericUpDown:
                case EnumRMControls.RMSDateTimePicker:
                case EnumRMControls.DateTimePickerTextBox:
                case EnumRMControls.RMSTimeTextBox:
                case EnumRMControls.RMSRadioGroup:

                    return AlraLioClick.Focus(control);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Data-path handler for the PerformClick key. RMSSimpleButton sits in that list but has no
        /// case here, so on this path it returns ErrorNotImplemented.
        /// </summary>
        private WinFormActionResultBaseData PerformClick(Control controlParent,
            WinFormControlBaseData autControlBase, EnumRMControls rmControlType)
        {

            switch (rmControlType)
            {
                // None and ExecuteActionForm fall out of the switch to ErrorNotImplemented.
                case EnumRMControls.None:
                    break;
                case EnumRMControls.RMSXtraGridCell:
                    return CommonControls.GridControlCellClick(controlParent, (TableCellControlData)autControlBase);

                case EnumRMControls.ExecuteActionForm:
                    break;
                case EnumRMControls.RMSAutComboBoxItem:
                    return RMSComboBoxItemClick(controlParent, (ComboBoxItemData)autControlBase);

                case EnumRMControls.RMSCheckedListBoxItem:
                    return CommonControls.RMSCheckedListBoxItemClick(controlParent, (ListBoxItemData)autControlBase);

                // RMSButton is the only case that clicks a real button. It goes through
                // FindRMSButton, which can rebuild names and retry.
                case EnumRMControls.RMSButton:
                    return RMSButtonClick(controlParent, autControlBase);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Returns ErrorControlNotFound when neither the first lookup nor the single retry finds
        /// the button.
        /// </summary>
        private WinFormActionResultBaseData RMSButtonClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            var rmsButton = FindRMSButton(controlParent, autControlBase);
            if (rmsButton == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            return AlraLioClick.PerformClick(rmsButton);
        }

        /// <summary>
        /// Searches for the button by its stored Name. When nothing is found and the entry carries
        /// a generated name, it calls ConvertControlToAutomationControl on the parent and searches
        /// once more. tryOnce keeps the recursion to that single extra pass.
        /// </summary>
        private RMSButton FindRMSButton(Control controlParent, WinFormControlBaseData autControlBase, bool tryOnce = false)
        {
            var find = controlParent.Controls.Find(autControlBase.Name, true);

            // Names that were not generated are never retried, so a missing ordinary button
            // returns null after one search.
            if (!find.Any() && !tryOnce && autControlBase.IsFakeName)
            {
                controlParent.ConvertControlToAutomationControl();

                return FindRMSButton(controlParent, autControlBase, true);
            }
            else if (find.Any())
                return (RMSButton)find.First();

            return null;
        }

        /// <summary>
        /// Live-control click used for every type keyed to PerformClick, including types in no list
        /// at all. The actual call is made by reflection in BeginPerformClick.
        /// </summary>
        private WinFormActionResultBaseData PerformClick(Control control)
        {
            WinFormActionResultBaseData result;
            try
            {
                // The click is queued to the UI thread and not awaited. SuccessLeftClick therefore
                // only means the call was posted, and an exception thrown inside PerformClick is not
                // caught here.
                control.SafeInvokeAsync(r =>
                {
                    BeginPerformClick(control);
                });

                result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Finds a method named "PerformClick" on the control's runtime type and calls it with no
        /// arguments. The name comes from the enum member's ToString, so renaming that member
        /// changes which method is sought. If no such method exists, nothing happens and no error
        /// is reported.
        /// </summary>
        private static void BeginPerformClick(Control control)
        {
            // NonPublic is included so that a PerformClick that is not public is still found.
            var performClick = control.GetType().GetMethod(RmMethodNameToClick.PerformClick.ToString(),
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (performClick != null)
                performClick.Invoke(control, null);
        }

        /// <summary>
        /// Selects a combo box item by text. It first looks through Items, then through a DataTable
        /// data source, imitating a user by briefly opening the list. After the selection it posts
        /// FireSelectionChangeCommitted and returns SuccessLeftClick. ErrorControlNotFound is
        /// returned when the combo box or the item is missing.
        /// </summary>
        private WinFormActionResultBaseData RMSComboBoxItemClick(Control controlParent,
            ComboBoxItemData autComboBoxItem)
        {
            var comboBox = FindComboBoxofItem(autComboBoxItem, controlParent);

            if (comboBox != null)
            {
                try
                {
                    bool added = false;
                    int index = 0;
                    // index tracks the item's position for the SelectedIndex branch. The break
                    // right after a match stops it from being incremented again, so the captured
                    // value is the matched position.
                    foreach (var item in comboBox.Items)
                    {

                        if (item.GetType() == typeof(System.Data.DataRowView))
                        {
                            if (((System.Data.DataRowView)item).Row[0].ToString().Equals(autComboBoxItem.Name))
                            {
                                added = true;

                                // Row matches select by object, with SelectedItem, while plain
                                // items select by position below.
                                comboBox.SafeInvoke(r =>
                                {
                                    comboBox.DroppedDown = true;
                                    // Sleeps the thread running the lambda for 1000 ms with the
                                    // list open, so the drop-down stays visible for one second
                                    // before it closes.
                                    Thread.Sleep(1000);
                                    comboBox.DroppedDown = false;
                                    // The selection is made after the drop-down closes.
                                    // Binding.WriteValue then pushes the new value to the data
                                    // source straight away.
                                    comboBox.SelectedItem = item;
                                    if (comboBox.DataBindings.Count > 0)
                                        comboBox.DataBindings[0].WriteValue();
                                });
                                break;
                            }
                        }
                        else
                        {
                            if (item.ToString().Equals(autComboBoxItem.Name))
                            {
                                added = true;

                                comboBox.SafeInvoke(r =>
                                {
                                    comboBox.DroppedDown = true;
                                    Thread.Sleep(1000);
                                    comboBox.DroppedDown = false;
                                    comboBox.SelectedIndex = index;
                                    if (comboBox.DataBindings.Count > 0)
                                        comboBox.DataBindings[0].WriteValue();
                                });
                                break;
                            }
                        }
                        index++;
                    }

                    // The DataTable pass runs only if Items held no match. It restarts index at 0
                    // because row order sets the position.
                    if (!added && comboBox.DataSource != null)
                    {
                        if (comboBox.DataSource is System.Data.DataTable)
                        {
                            index = 0;
                            foreach (System.Data.DataRow item in (comboBox.DataSource as System.Data.DataTable).Rows)
                            {
                                // The match uses the DisplayMember column, the same text
                                // FillRMSComboBox wrote for DataTable rows. object.Equals is used,
                                // so the cell value must be the same string.
                                if (item[comboBox.DisplayMember].Equals(autComboBoxItem.Name))
                                {
                                    added = true;
                                    comboBox.SafeInvoke(r =>
                                    {
                                        comboBox.DroppedDown = true;
                                        Thread.Sleep(1000);
                                        comboBox.DroppedDown = false;
                                        comboBox.SelectedIndex = index;
                                        if (comboBox.DataBindings.Count > 0)
                                            comboBox.DataBindings[0].WriteValue();
                                    });
                                    break;
                                }
                                index++;
                            }
                        }
                    }

                    // No match in either pass returns ErrorControlNotFound without posting the
                    // commit event.
                    if (!added)
                        return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

                    // Setting the selection in code does not raise SelectionChangeCommitted, which
                    // WinForms raises only for user changes. This posted call covers that event,
                    // and it is queued without waiting.
                    comboBox.SafeInvokeAsync(r =>
                    {
                        comboBox.FireSelectionChangeCommitted();
                    });

                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                }
                catch (Exception ex)
                {
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
                }
            }
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
        }

        /// <summary>
        /// Resolves the combo box that owns an item in two steps. First it searches all descendants
        /// for a control named the item's Parent and casts the first hit to ComboBox. Failing that,
        /// it checks whether formBase itself is that RMSComboBox holding the item, then recurses
        /// into each child.
        /// </summary>
        private static ComboBox FindComboBoxofItem(WinFormControlBaseData autControlBase, Control formBase)
        {
            var find = formBase.Controls.Find(autControlBase.Parent, true);

            if (find.Length != 0)
                return (ComboBox)find[0];

            // Controls.Find never returns the control it is called on, so this self-check handles
            // the case where the search root is the combo box itself. It matches only the exact
            // type RMSComboBox, not subclasses.
            if (formBase.GetType() == typeof(RMSComboBox) && autControlBase.Parent.Equals(formBase.Name))
            {
                foreach (var item in (formBase as RMSComboBox).Items)
                {
                    if (item.GetType() == typeof(System.Data.DataRowView))
                    {
                        if (((System.Data.DataRowView)item).Row[0].ToString().Equals(autControlBase.Name))
                            return formBase as RMSComboBox;
                    }
                    else
                    {
                        if (item.ToString().Equals(autControlBase.Name))
                            return formBase as RMSComboBox;
                    }
                }
            }

            // Since the Find above already covered every descendant, the recursion can only
            // succeed through the self-check at a deeper level.
            foreach (Control item in formBase.Controls)
            {
                var cb = FindComboBoxofItem(autControlBase, item);
                if (cb != null)
                    return cb;
            }

            return null;
        }

        #endregion

        #region TypeText

        /// <summary>
        /// Live-control typing entry point. A class name with no enum member also returns
        /// ErrorNotImplemented.
        /// </summary>
        public WinFormActionResultBaseData TypeText(Control control, string text)
        {
            EnumRMControls rmControlType;
            var Conversionresult = Enum.TryParse(control.GetType().Name, true, out rmControlType);    //Parse ControlName
            if (!Conversionresult)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // The lookup result is never used, so this overload always returns ErrorNotImplemented
            // whatever the control type.
            var result = DictionaryControlTypeText.FirstOrDefault(x => (x.Value).Exists(y => y == rmControlType));

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }


        /// <summary>
        /// Typing entry point for automation data. The type name picks a key in
        /// DictionaryControlTypeText, and the typing is done on a control looked up under control,
        /// which is passed on as the parent.
        /// </summary>
        public WinFormActionResultBaseData TypeText(WinFormControlBaseData autControlBase, Control control, string text)
        {
            EnumRMControls rmControlType;
            var Conversionresult = Enum.TryParse(autControlBase.GetTypeName(), true, out rmControlType);    //Parse ControlName
            if (!Conversionresult)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            var result = DictionaryControlTypeText.FirstOrDefault(x => (x.Value).Exists(y => y == rmControlType));

            // A type in no list gets the default key DefaultTypeText, and DefaultTypeText handles
            // only RMSTextBox. RMSDataGridListCell is listed for CellTypeText but has no case
            // there, so it returns ErrorNotImplemented.
            switch (result.Key)
            {
                case RmMethodNameToTypeText.DefaultTypeText:
                    return DefaultTypeText(rmControlType, autControlBase, control, text);
                case RmMethodNameToTypeText.CellTypeText:
                    return CellTypeText(rmControlType, autControlBase, control, text);
            }
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Only RMSTextBox has a case. The live target is found by the entry's Name.
        /// </summary>
        private WinFormActionResultBaseData DefaultTypeText(EnumRMControls rmControlType, WinFormControlBaseData autControlBase,
            Control controlParent, string text)
        {
            switch (rmControlType)
            {
                case EnumRMControls.RMSTextBox:

                    return RMSTextBoxTypeText(controlParent, autControlBase, text);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Uses the first descendant whose Name equals the entry's Name, then delegates the typing
        /// to AlraLioTypeText.DefaultTypeText.
        /// </summary>
        private WinFormActionResultBaseData RMSTextBoxTypeText(Control controlParent,
            WinFormControlBaseData autControlBase, string text)
        {
            var find = controlParent.Controls.Find(autControlBase.Name, true);

            if (!find.Any())
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            return AlraLioTypeText.DefaultTypeText(find[0], autControlBase, text);
        }

        /// <summary>
        /// Routes cell typing by grid kind. Each branch needs the data to be a
        /// TableCellControlData, because the casts happen before the call.
        /// </summary>
        private WinFormActionResultBaseData CellTypeText(EnumRMControls rmControlType, WinFormControlBaseData autControlBase,
            Control controlParent, string text)
        {
            switch (rmControlType)
            {
                case EnumRMControls.RMSXtraGridCell:

                    return CommonControls.RMSXtraGridCellTypeText((TableCellControlData)autControlBase, controlParent, text);

                case EnumRMControls.RMSDataGridCheckListCell:
                case EnumRMControls.RMSDataGridViewCell:

                    return GridViewTypeText((TableCellControlData)autControlBase, controlParent, text);

                case EnumRMControls.RMSDataGridViewOLDCell:

                    return RMSDataGridViewOLDTypeText((TableCellControlData)autControlBase, controlParent, text);
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Writes text straight into the cell addressed by the header's column index and the row
        /// number on the grid named by the cell's Parent. It returns ErrorControlNotFound for a
        /// missing grid, SuccessSetText on success and ErrorSetText with the message on any
        /// exception.
        /// </summary>
        private WinFormActionResultBaseData RMSDataGridViewOLDTypeText(TableCellControlData autControlTableCell,
            Control controlParent, string text)
        {
            var find = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            var dgrv = (RMSDataGridViewOLD)find[0];

            try
            {
                // The DataGridView indexer takes the column first and the row second. An
                // out-of-range index throws and ends in the ErrorSetText catch.
                DataGridViewCell dgcell = dgrv[autControlTableCell.TableHeaderControl.Index, autControlTableCell.RowNumber];
                // Assigning Value sets the cell directly without opening the cell's edit control.
                dgcell.Value = text;
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }
        }

        /// <summary>
        /// Same steps as the routine above for RMSDataGridView, and also used for
        /// RMSDataGridCheckListCell. The grid found by Parent is cast to RMSDataGridView outside
        /// the try, so a grid of another class is not turned into ErrorSetText.
        /// </summary>
        private WinFormActionResultBaseData GridViewTypeText(TableCellControlData autControlTableCell,
             Control controlParent, string text)
        {
            var find = controlParent.Controls.Find(autControlTableCell.Parent, true);

            if (find.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            var dgrv = (RMSDataGridView)find[0];

            try
            {
                DataGridViewCell dgcell = dgrv[autControlTableCell.TableHeaderControl.Index, autControlTableCell.RowNumber];
                dgcell.Value = text;
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }
        }

        /// <summary>
        /// DefaultTypeText is the first member, so it is the Key of the default pair that
        /// FirstOrDefault returns for an unlisted type.
        /// </summary>
        public enum RmMethodNameToTypeText
        {
            DefaultTypeText,
            CellTypeText
        }

        /// <summary>
        /// Maps each typing handler to the control types it serves. A type added here needs a
        /// matching case in DefaultTypeText or CellTypeText, or typing returns ErrorNotImplemented.
        /// </summary>
        private static readonly Dictionary<RmMethodNameToTypeText, List<EnumRMControls>> DictionaryControlTypeText = new Dictionary<RmMethodNameToTypeText, List<EnumRMControls>>
        {
            {
                RmMethodNameToTypeText.CellTypeText,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSXtraGridCell,
                    EnumRMControls.RMSDataGridViewCell,
                    EnumRMControls.RMSDataGridViewOLDCell,
                    EnumRMControls.RMSDataGridCheckListCell,
                    EnumRMControls.RMSDataGridListCell,
                }
            },
            {
                RmMethodNameToTypeText.DefaultTypeText,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSTextBox,
                }
            }
        };
        #endregion

        #region RmInnerStructures
        /// <summary>
        /// Keys of DictionaryControlClick. PerformClick must stay the first member, because
        /// unlisted types fall to the default key, and its text is also the method name that
        /// BeginPerformClick looks up by reflection.
        /// </summary>
        public enum RmMethodNameToClick
        {
            PerformClick,
            Focus,
            OnClick,
            OnCellClick,
            CheckUncheck,
            Custom,
            SelectTab,
        }

        /// <summary>
        /// Maps each click handler to the control types it serves. Adding a type here also needs a
        /// matching case in the handler it is routed to, or the click returns ErrorNotImplemented.
        /// </summary>
        private static readonly Dictionary<RmMethodNameToClick, List<EnumRMControls>> DictionaryControlClick = new Dictionary<RmMethodNameToClick, List<EnumRMControls>>
        {
            {
                RmMethodNameToClick.PerformClick,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSButton,
                    EnumRMControls.RMSSimpleButton,
                    EnumRMControls.RMSXtraGridCell,
                    EnumRMControls.RMSAutComboBoxItem,
                    EnumRMControls.RMSCheckedListBoxItem,
                }
            },
            {
                RmMethodNameToClick.Focus,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSTextEdit,
                    EnumRMControls.RMSTextBox,
                    EnumRMControls.RMSCodeTextBox,
                    EnumRMControls.RMSMaskedTextBox,
                    EnumRMControls.RMSDateTimePicker,
                    EnumRMControls.DateTimePickerTextBox,
                    EnumRMControls.RMSComboBox,
                    EnumRMControls.RMSTimeTextBox,
                    EnumRMControls.RMSNumericUpDown,
                    EnumRMControls.RMSRadioGroup
                }
            },
            {
                RmMethodNameToClick.OnClick,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSRadioButton
                }
            },
            {
                RmMethodNameToClick.OnCellClick,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSDataGridViewCell,
                    EnumRMControls.RMSDataGridViewColumn,
                    EnumRMControls.RMSDataGridViewOLDCell,
                    EnumRMControls.RMSDataGridCheckListCell,
                    EnumRMControls.RMSDataGridViewOLDColumn,
                    EnumRMControls.RMSDataGridCheckListColumn,
                    EnumRMControls.TreeListNode,
                    EnumRMControls.RMSDataGridListCell,
                    EnumRMControls.RMSDataGridListColumn,
                }
            },
            {
                RmMethodNameToClick.CheckUncheck,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSCheckBox,
                    EnumRMControls.RMSCheckButton
                }
            },
            {
                RmMethodNameToClick.Custom,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSTreeNode,
                    EnumRMControls.RMSListBoxItem
                }
            },
            {
                RmMethodNameToClick.SelectTab,
                new List<EnumRMControls>
                {
                    EnumRMControls.RMSTabPage
                }
            }
        };
        /// <summary>
        /// Member names are matched case-insensitively against runtime class names and stored type
        /// names, so a member is only reachable when a control class or a FillControl suffix spells
        /// it exactly. None, the default value, stands for any unmatched class.
        /// </summary>
        public enum EnumRMControls
        {
            None,
            RMSButton,
            RMSComboBox,
            RMSTextEdit,
            RMSFormLogin,
            RMSTextBox,
            RMSCodeTextBox,
            RMSCheckedListBox,
            RMSXtraGrid,
            RMSXtraGridCell,
            ExecuteActionForm,
            RMDataGridCheckList,
            RMSMaskedTextBox,
            RMSNumericUpDown,
            RMSCheckBox,
            RMSLookupEdit,
            RMSLookup,
            RMSDateTimePicker,
            DateTimePickerTextBox,
            RMSTimeTextBox,
            RMSTreeView,
            RMSTreeNode,
            RMSToolStrip,
            RMSSimpleButton,
            RMSRadioGroup,
            RMSAutComboBoxItem,
            RMSRadioButton,
            RMSDataGridView,
            RMSDataGridViewOLD,
            RMSDataGridViewOLDCell,
            RMSDataGridViewOLDColumn,
            RMSDataGridCheckList,
            RMSDataGridCheckListCell,
            RMSDataGridCheckListColumn,
            RMSCheckedListBoxItem,
            RMSDataGridViewCell,
            RMSDataGridViewColumn,
            RMSTreeList,
            TreeListNode,
            RMSTabPage,
            RMSListBox,
            RMSListBoxItem,
            RMSDataGridList,
            RMSDataGridListCell,
            RMSDataGridListColumn,
            RMSCheckButton
        }
        #endregion

    }
}

/*
 * Builds a tree of WinFormControlBaseData nodes that describes a WinForms control hierarchy, and
 * clicks items in list boxes and combo boxes. ConvertControlToAutomationControl reads a control's
 * own properties through GetAutControlBase, which is marshalled when InvokeRequired. It then
 * recurses into the child Controls and appends item-level nodes from ValidateCustomControls, which
 * switches on the control's exact type name. Last, a plugin looked up by the control's namespace
 * can add more data. Several builders write a generated name back onto an unnamed control,
 * ToolBarButton, MenuItem or ListViewItem, so a later scan finds the name already set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms.Plugins;

namespace AlraLio.WinForms.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Selects the item at autListBoxItem.Index inside SafeInvoke, and returns the result built
        /// in the lambda, success or error.
        /// </summary>
        public static WinFormActionResultBaseData Click(this ListBox listBox, ListBoxItemData autListBoxItem)
        {
            return listBox.SafeInvoke(c =>
                                {
                                    try
                                    {
                                        // SetSelected only adds to the selection in multi-select
                                        // lists. It throws for an index out of range, and the
                                        // error comes back as an ErrorLeftClick result.
                                        listBox.SetSelected(autListBoxItem.Index, true);
                                        return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                                    }
                                    catch (Exception ex)
                                    {
                                        return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
                                    }
                                });
        }

        /// <summary>
        /// Builds a ListBoxItemData for the item at index, read straight from Items without
        /// marshalling. The item's name is listBoxItemName plus the index, for example
        /// "ListBoxItemData" and 3 give "ListBoxItemData3". An index outside Items throws from the
        /// Items indexer.
        /// </summary>
        public static WinFormControlBaseData GetNewAutomationControl(this ListBox listBox, string listBoxItemName, int index, string onFormName)
        {
            object obj = listBox.Items[index];
            object itemValue;

            // This is an exact type match, so a class derived from DataRowView takes the
            // reflection branch below.
            if (obj.GetType() == typeof(DataRowView))
            {
                DataRowView dataView = (DataRowView)obj;
                // Only the last dot-separated segment of DisplayMember names the row column, for
                // example "Customer.Name" reads the column "Name".
                string[] propertiesNames = listBox.DisplayMember.Split('.');
                itemValue = propertiesNames.Length > 0 ? dataView.Row[propertiesNames[propertiesNames.Length - 1]].ToString() : dataView.Row[0];
            }
            else
            {
                // For other item types the DisplayMember property is read by reflection. If it is
                // missing, string items are used as they are, and anything else falls back to an
                // empty string. A property value of null also falls back to an empty string.
                PropertyInfo propertyInfo = obj.GetType().GetProperty(listBox.DisplayMember);
                if (propertyInfo != null)
                    itemValue = propertyInfo.GetValue(obj, null) ?? string.Empty;
                else
                {
                    if (obj is string)
                        itemValue = obj;
                    else
                    {
                        itemValue = string.Empty;
                    }
                }
            }

            // The arguments are the indexed name, the display text, the list box name, a type path
            // made of the list box's full type name, a dot and listBoxItemName, then the index and
            // the raw value. ListBoxParentName is empty when the list box has no parent.
            ListBoxItemData listBoxItem = new ListBoxItemData(listBoxItemName + index.ToString(), itemValue.ToString(), listBox.Name, listBox.GetType().FullName + "." + listBoxItemName,index, itemValue)
                                              {
                                                  OnFormName = onFormName,
                                                  ListBoxParentName = listBox.Parent != null ? listBox.Parent.Name : string.Empty
                                              };

            return listBoxItem;
        }

        /// <summary>
        /// Shows the drop-down briefly, then picks an index. A text match against comboBoxItem.Name
        /// wins, and the stored Index is the fallback. With items "A", "B", "C": Name "B" selects
        /// 1; Name "Z" with Index 2 selects 2; Name "Z" with Index 5 returns ErrorControlNotFound.
        /// Exceptions become ErrorLeftClick.
        /// </summary>
        public static WinFormActionResultBaseData LeftClick(this ComboBox comboBox, ComboBoxItemData comboBoxItem)
        {
            try
            {
                // The calling thread pauses one second, and the lambda keeps the list dropped down
                // for one more second before closing it.
                Thread.Sleep(1000);
                comboBox.SafeInvokeAsync(c =>
                {
                    comboBox.DroppedDown = true;
                    Thread.Sleep(1000);
                    comboBox.DroppedDown = false;
                });

                int indexToSelect = 0;
                bool itemIsFind = false;
                // Each item's text comes from the first column of a DataRowView, or from ToString
                // for anything else. The comparison is case-sensitive. indexToSelect counts the
                // items passed, so on a match it equals the item's position.
                foreach (object item in comboBox.Items)
                {
                    string itemToCompare = item.GetType() == typeof(DataRowView) ? ((DataRowView)item).Row[0].ToString() : item.ToString();

                    if (itemToCompare.Equals(comboBoxItem.Name))
                    {
                        itemIsFind = true;
                        break;
                    }
                    indexToSelect++;
                }

                // The fallback accepts comboBoxItem.Index only when it is below Items.Count.
                if (!itemIsFind)
                {
                    int count = comboBox.Items.Count;
                    if (count > comboBoxItem.Index)
                    {
                        itemIsFind = true;
                        indexToSelect = comboBoxItem.Index;
                    }
                }

                if (!itemIsFind)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound, "O Combobox ítem não foi encontrado para ser clicado.");
                // Setting SelectedIndex alone leaves a bound data source unchanged until
                // validation. WriteValue on the first binding pushes the new value to that source
                // at once. Further bindings are not written.
                comboBox.SafeInvokeAsync(c =>
                {
                    comboBox.SelectedIndex = indexToSelect;
                    if (comboBox.DataBindings.Count > 0)
                        comboBox.DataBindings[0].WriteValue();
                });

                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, because
                // WinForms raises it only for user changes. It is therefore raised by reflection
                // here, after the selection step.
                comboBox.SafeInvokeAsync(c =>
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

        /// <summary>
        /// Calls the protected OnSelectionChangeCommitted through reflection. The lookup uses the
        /// runtime type, so it also works for subclasses. If no such method is found, nothing
        /// happens.
        /// </summary>
        public static void FireSelectionChangeCommitted(this ComboBox comboBox)
        {
           MethodInfo method = comboBox.GetType().GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);

           if (method != null)
                method.Invoke(comboBox,new object[] { EventArgs.Empty});
        }

        /// <summary>
        /// Copies the item's visible state. GetCurrentParent is null for an item that is not placed
        /// on a strip, and then Parent is empty.
        /// </summary>
        public static WinFormControlBaseData GetNewAutomationControl(this ToolStripItem toolStrip, string onFormName)
        {
            WinFormControlBaseData controlBase = new WinFormControlBaseData(onFormName)
                                                     {
                                                         Name = toolStrip.Name,
                                                         Enabled = toolStrip.Enabled,
                                                         Text = toolStrip.Text,
                                                         Visible = toolStrip.Visible,
                                                         Parent = toolStrip.GetCurrentParent() != null ? toolStrip.GetCurrentParent().Name : string.Empty,
                                                         Type = toolStrip.GetType().FullName
                                                     };

            return controlBase;
        }

        /// <summary>
        /// When the ListView needs marshalling, the method calls itself again through SafeInvoke,
        /// so the body runs on the owning thread. An item without a name gets the type's full name
        /// plus its index, for example "System.Windows.Forms.ListViewItem4". Any exception,
        /// including a null ListView, yields an empty WinFormControlBaseData.
        /// </summary>
        public static WinFormControlBaseData GetNewAutomationControl(this ListViewItem listViewItem)
        {
            try
            {
                if (listViewItem.ListView.InvokeRequired)
                    return listViewItem.ListView.SafeInvoke(c => GetNewAutomationControl(listViewItem));

                WinFormControlBaseData controlBase = new WinFormControlBaseData(listViewItem.ListView.FindFormName())
                                                         {
                                                             Name = string.IsNullOrEmpty(listViewItem.Name) ? typeof (ListViewItem).FullName + listViewItem.Index.ToString() : listViewItem.Name,
                                                             Enabled = true,
                                                             Text = listViewItem.Text,
                                                             Visible = true,
                                                             Parent = listViewItem.ListView.Name,
                                                             Type = listViewItem.GetType().FullName,
                                                             IsFakeName = true
                                                         };
                // IsFakeName is set to true above in every case, so the name is always written
                // back, and an existing name is written over with itself.
                if (controlBase.IsFakeName)
                    listViewItem.Name = controlBase.Name;
                return controlBase;
            }
            catch (Exception)
            {
                return new WinFormControlBaseData();
            }
        }

        /// <summary>
        /// An unnamed node uses its text with spaces removed, for example "Open File" becomes
        /// "OpenFile". Child nodes are added by recursion, so the result mirrors the whole subtree.
        /// </summary>
        public static WinFormControlBaseData GetNewAutomationControl(this TreeNode treeNode, string onFormName)
        {
            string name = string.IsNullOrEmpty(treeNode.Name) ? treeNode.Text.Replace(" ", string.Empty) : treeNode.Name;

            WinFormControlBaseData control = new WinFormControlBaseData(onFormName)
                                                 {
                                                     Name = name,
                                                     Enabled = true,
                                                     Text = treeNode.Text,
                                                     Visible = true,
                                                     Parent = treeNode.TreeView.Name,
                                                     Type = treeNode.GetType().FullName
                                                 };
            foreach (TreeNode treeViewNode in treeNode.Nodes)
                control.AutomationControls.Add(treeViewNode.GetNewAutomationControl(onFormName));

            return control;
        }

        /// <summary>
        /// Returns the name of the containing form. The result is empty when the control is on no
        /// form or when FindForm throws.
        /// </summary>
        public static string FindFormName(this Control control)
        {
            string formName = control.SafeInvokeAsync(c =>
            {
                try
                {
                    Form form = control.FindForm();
                    if (form != null)
                        return form.Name;

                    return string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            });
            return formName;
        }

        /// <summary>
        /// Returns an empty node without children when reading the control fails, so that subtree
        /// is cut off but the parent still gets an entry. Child controls come first, then item
        /// nodes, and the plugin runs last, so it sees the full subtree.
        /// </summary>
        public static WinFormControlBaseData ConvertControlToAutomationControl(this Control control)
        {
            Exception ex;
            WinFormControlBaseData autControl = control.GetNewAutomationControl(out ex);
            if (ex != null || autControl == null)
            {
                autControl = new WinFormControlBaseData();
                return autControl;
            }
            foreach (Control childControl in control.Controls)
                autControl.AutomationControls.Add(childControl.ConvertControlToAutomationControl());
            autControl.AutomationControls.AddRange(ValidateCustomControls(control));
            // The plugin key is the namespace of the control's type, for example
            // "System.Windows.Forms" for the standard controls.
            IAlraLioControlInfo plugin = AlraLioPlugins.GetPlugin<IAlraLioControlInfo>(control.GetType().Namespace);
           
            if (plugin != null)
                plugin.FillControl(control, autControl);
            
            return autControl;
        }

        /// <summary>
        /// This is an iterator, so nothing runs until AddRange enumerates it, and onFormName is
        /// computed on that first enumeration. The switch compares exact full type names, so a
        /// subclass of ListBox or ToolStrip yields nothing, and so does any type that is not
        /// listed.
        /// </summary>
        private static IEnumerable<WinFormControlBaseData> ValidateCustomControls(Control control)
        {
            string fullTypeName = control.GetType().FullName;
            string onFormName = control.FindFormName();
            switch (fullTypeName)
            {
                case "System.Windows.Forms.ToolBar":
                    // The buttons are copied to a list first. The builder may assign names to
                    // unnamed buttons while they are read.
                    foreach (ToolBarButton toolBarButton in ((ToolBar)control).Buttons.Cast<ToolBarButton>().ToList())
                    {
                        WinFormControlBaseData autCtrlBase = GetNewAutomationControl(toolBarButton);
                        yield return autCtrlBase;
                    }

                    break;
                case "System.Windows.Forms.MenuStrip":
                    {
                        // MenuStrip.Items is filtered with OfType, so a separator or text box
                        // at top level is left out, as on nested levels.
                        foreach (ToolStripMenuItem item in ((MenuStrip)control).Items.OfType<ToolStripMenuItem>())
                        {
                            // The ToolStripMenuItem builder leaves the form name empty, so it is
                            // set here, and the nested drop-down levels are then attached beneath
                            // this node.
                            WinFormControlBaseData autCtrlBase = GetNewAutomationControl(item);
                            autCtrlBase.OnFormName = onFormName;
                            autCtrlBase.AutomationControls.AddRange(GetNewAutomationControl(item, onFormName));
                            yield return autCtrlBase;
                        }
                    }

                    break;
                case "System.Windows.Forms.TreeView":
                    // Only root nodes are read here, and each node's builder adds its own
                    // descendants.
                    foreach (TreeNode node in ((TreeView)control).Nodes)
                    {
                        WinFormControlBaseData autCtrlBase = node.GetNewAutomationControl(onFormName);
                        yield return autCtrlBase;
                    }
                    break;
                case "System.Windows.Forms.ComboBox":
                    // indexItem counts every item, so stored indexes match item positions, which
                    // is what the LeftClick fallback selects by. The text follows the same rule as
                    // in LeftClick.
                    int indexItem = 0;
                    foreach (var item in ((ComboBox)control).Items)
                    {
                        string itemText = item.GetType() == typeof(DataRowView) ? ((DataRowView)item).Row[0].ToString() : item.ToString();
                        ComboBoxItemData autComboBoxitem = ComboBoxItemData.GetNewAutComboBoxItem(control.Name, itemText, indexItem++, typeof(ComboBoxItemData).Name);
                        autComboBoxitem.OnFormName = onFormName;
                        yield return autComboBoxitem;
                    }
                    break;
                case "System.Windows.Forms.ListView":
                    ListView listView = (ListView)control;
                    // Off the owning thread, the count is read once, and then each item is fetched
                    // by index and converted inside SafeInvoke. On the owning thread the items are
                    // enumerated directly.
                    if (listView.InvokeRequired)
                    {
                        int itemsCount = listView.SafeInvoke(c => listView.Items.Count);
                        for (int i = 0; i < itemsCount; i++)
                        {
                            WinFormControlBaseData autCtrlBase = listView.SafeInvoke(c => GetNewAutomationControl(listView.Items[i]));
                            yield return autCtrlBase;
                        }
                    }
                    else
                    {
                        foreach (ListViewItem listViewItem in listView.Items)
                        {
                            WinFormControlBaseData autCtrlBase = GetNewAutomationControl(listViewItem);
                            yield return autCtrlBase;
                        }
                    }

                    break;
                case "System.Windows.Forms.DataGridView":
                    // The whole grid becomes a single node, built by the Convert extension from
                    // the cell and column type names.
                    WinFormControlBaseData autGridControl = ((DataGridView)control).Convert(typeof(DataGridViewCell).FullName, typeof(DataGridViewColumn).FullName);

                    yield return autGridControl;
                    break;
                // BindingNavigator, ToolStrip and StatusStrip each map every ToolStripItem,
                // separators included, unlike the MenuStrip case. Each needs its own case because
                // the switch matches exact type names.
                case "System.Windows.Forms.BindingNavigator":
                    BindingNavigator bindingNavigator = (BindingNavigator)control;
                    foreach (ToolStripItem toolStripItem in bindingNavigator.Items)
                    {
                        WinFormControlBaseData autCtrlBase = toolStripItem.GetNewAutomationControl(onFormName);
                        yield return autCtrlBase;
                    }

                    break;
                case "System.Windows.Forms.ToolStrip":
                    ToolStrip toolStrip = (ToolStrip)control;
                    foreach (ToolStripItem toolStripItem in toolStrip.Items)
                    {
                        WinFormControlBaseData autCtrlBase = toolStripItem.GetNewAutomationControl(onFormName);
                        yield return autCtrlBase;
                    }

                    break;
                case "System.Windows.Forms.StatusStrip":
                    StatusStrip statusStrip = (StatusStrip)control;
                    foreach (ToolStripItem toolStripItem in statusStrip.Items)
                    {
                        WinFormControlBaseData autCtrlBase = toolStripItem.GetNewAutomationControl(onFormName);
                        yield return autCtrlBase;
                    }

                    break;
                    case "System.Windows.Forms.ListBox":
                    ListBox listBox = (ListBox)control;
                    // Yields one node per item, named "ListBoxItemData0", "ListBoxItemData1" and
                    // so on.
                    for (int i = 0; i < listBox.Items.Count; i++)
                    {
                        WinFormControlBaseData autCtrlBase = listBox.GetNewAutomationControl(typeof(ListBoxItemData).Name, i, onFormName);
                        yield return autCtrlBase;
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks the drop-down levels depth-first. Only ToolStripMenuItem entries are kept, and
        /// recursion happens only for items that have drop-down items. The form name is filled in
        /// because the builder leaves it empty.
        /// </summary>
        private static IEnumerable<WinFormControlBaseData> GetNewAutomationControl(ToolStripMenuItem item, string onFormName)
        {
            foreach (ToolStripMenuItem dropDownItem in item.DropDownItems.OfType<ToolStripMenuItem>())
            {
                WinFormControlBaseData autCtrlBase = GetNewAutomationControl(dropDownItem);
                autCtrlBase.OnFormName = onFormName;
                if (dropDownItem.HasDropDownItems)
                    autCtrlBase.AutomationControls.AddRange(GetNewAutomationControl(dropDownItem, onFormName));
                yield return autCtrlBase;
            }
        }

        /// <summary>
        /// Builds the node with an empty form name, which the callers fill in.
        /// </summary>
        private static WinFormControlBaseData GetNewAutomationControl(ToolStripMenuItem menuItem)
        {
            WinFormControlBaseData controlBase = new WinFormControlBaseData(string.Empty)
            {
                Name = menuItem.Name,
                Enabled = menuItem.Enabled,
                Text = menuItem.Text,
                Visible = menuItem.Visible,
                Parent = menuItem.GetCurrentParent() != null ? menuItem.GetCurrentParent().Name : string.Empty,
                Type = menuItem.GetType().FullName
            };

            return controlBase;
        }

        /// <summary>
        /// An unnamed button gets "toolBarButton" plus its trimmed text and keeps that name, for
        /// example text " Save " gives "toolBarButtonSave". Empty text gives "toolBarButtonsem
        /// nome". The nodes of its drop-down menu items are added as children.
        /// </summary>
        private static WinFormControlBaseData GetNewAutomationControl(ToolBarButton toolBarButton)
        {
            if (string.IsNullOrEmpty(toolBarButton.Name))
            {
                toolBarButton.Name = "toolBarButton" + (string.IsNullOrEmpty(toolBarButton.Text) ? "sem nome" : toolBarButton.Text.Trim());
            }

            string onFormName = ControlExtensions.FindFormName(toolBarButton.Parent);
            WinFormControlBaseData barButton = new WinFormControlBaseData(onFormName)
            {
                Name = toolBarButton.Name,
                Enabled = toolBarButton.Enabled,
                Text = toolBarButton.Text,
                Visible = toolBarButton.Visible,
                Parent = toolBarButton.Parent != null ? toolBarButton.Parent.Name : string.Empty,
                Type = typeof(ToolBarButton).FullName
            };

            if (toolBarButton.DropDownMenu != null)
            {
                foreach (MenuItem item in toolBarButton.DropDownMenu.MenuItems.Cast<MenuItem>().ToList())
                {
                    if (item != null)
                        barButton.AutomationControls.Add(GetNewAutomationControl(item, onFormName, barButton.Parent, toolBarButton.Name));
                }
            }

            return barButton;
        }

        /// <summary>
        /// An unnamed item is named from its parent plus its Index: the second item under
        /// "toolBarButtonSave" becomes "toolBarButtonSave_1", and its first subitem becomes
        /// "toolBarButtonSave_1_0". Each level keeps the toolbar as Parent, and Type records
        /// ToolBarButton.
        /// </summary>
        private static WinFormControlBaseData GetNewAutomationControl(MenuItem menuItem, string onFormName, string controlParent, string parentName)
        {
            string menuItemName = string.IsNullOrEmpty(menuItem.Name) ? parentName + "_" + menuItem.Index : menuItem.Name;
            WinFormControlBaseData autMenuItem = new WinFormControlBaseData(onFormName)
            {
                Name = menuItemName,
                Enabled = menuItem.Enabled,
                Text = menuItem.Text,
                Visible = menuItem.Visible,
                Parent = controlParent,
                Type = typeof(ToolBarButton).FullName,
                IsFakeName = string.IsNullOrEmpty(menuItem.Name)
            };

            // Writing the name back means the next scan reads a real name and reports IsFakeName
            // false.
            if (string.IsNullOrEmpty(menuItem.Name))
                menuItem.Name = menuItemName;
            foreach (MenuItem subItem in menuItem.MenuItems)
            {
                if (menuItem != null)
                    autMenuItem.AutomationControls.Add(GetNewAutomationControl(subItem, onFormName, controlParent, menuItemName));
            }

            return autMenuItem;
        }

        /// <summary>
        /// Runs GetAutControlBase on the control's thread when marshalling is needed. Any exception
        /// is passed back through error with a null result, which the caller treats as a failed
        /// node.
        /// </summary>
        private static WinFormControlBaseData GetNewAutomationControl(this Control control, out Exception error)
        {
            error = null;
            try
            {
                if (control.InvokeRequired)
                    return control.SafeInvokeAsync(GetAutControlBase);
                return GetAutControlBase(control);
            }
            catch (Exception ex)
            {
                error = ex;
                return null;
            }
        }

        /// <summary>
        /// An unnamed control is given its type name, an underscore and its TabIndex, for example
        /// "TextBox_3", and that name is stored on the control. Two unnamed controls of the same
        /// type and TabIndex therefore get the same name. Any exception returns null.
        /// </summary>
        private static WinFormControlBaseData GetAutControlBase(Control ctrl)
        {
            try
            {
                bool isFakeName = string.IsNullOrEmpty(ctrl.Name);
                string name = ctrl.Name = isFakeName ? ctrl.GetType().Name + "_" + ctrl.TabIndex : ctrl.Name;
                WinFormControlBaseData autControlBase = new WinFormControlBaseData(ctrl.FindFormName())
                                                            {
                                                                Name = name,
                                                                Enabled = ctrl.Enabled,
                                                                Location = ctrl.Location,
                                                                Size = ctrl.Size,
                                                                Text = ctrl.Text,
                                                                Visible = ctrl.Visible,
                                                                Parent = ctrl.Parent != null ? ctrl.Parent.Name : string.Empty,
                                                                Type = ctrl.GetType().FullName,
                                                                IsFakeName = isFakeName
                                                            };
                return autControlBase;
            }
            catch
            {
                return null;
            }
        }
    }
}

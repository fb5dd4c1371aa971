/*
 * Locates the live WinForms object that a recorded WinFormControlBaseData describes inside a
 * running form. FindControl resolves ordinary controls by Name. IsSomeSpecialControls dispatches
 * on the recorded Type string to private searches for toolbar buttons, menu and tool strip items,
 * tree nodes, list view entries and combo box entries, many of which are items rather than
 * controls. Most of those searches walk control trees or item collections depth first and return
 * the first match. WaitSpecialItem polls for a named container for up to about twenty seconds,
 * blocking the calling thread, and two paths call ConvertControlToAutomationControl once before
 * retrying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms.Common;
using AlraLio.WinForms.Extensions;
using Control = System.Windows.Forms.Control;

namespace AlraLio.WinForms.Actions
{
    public static class ControlFinder
    {
        /// <summary>
        /// Resolves a control by Name across formBase. A single hit wins outright, and several hits
        /// are narrowed by parent name and Enabled state. When there is no hit and the name is
        /// fake, the form gets one conversion pass and a retry; alreadyForcedFakeNames stops that
        /// retry from recursing again.
        /// </summary>
        public static Control FindControl(WinFormControlBaseData autControlBase, Form formBase, bool alreadyForcedFakeNames = false)
        {
            // Without a Name there is nothing to search on, so null comes back at once.
            if (string.IsNullOrEmpty(autControlBase.Name))
                return null;

            // The true argument makes Find search every nested container, not only the form's
            // direct children.
            var controlArray = formBase.Controls.Find(autControlBase.Name, true);

            if (controlArray.Length == 1)
                return controlArray[0];

            if (controlArray.Length > 1)
            {
                // This is a deferred query, so each Count(), Any() or ToArray() below re-runs the
                // filter over controlArray.
                var sameParentAndEnabled = controlArray.Where(x =>
                    x.Parent.Name == autControlBase.Parent &&
                    x.Enabled == autControlBase.Enabled);

                // Index picks among several equal candidates and is clamped to the last one. With
                // three candidates, Index 1 returns the second and Index 5 returns the third.
                if (sameParentAndEnabled.Count() > 1)
                    return sameParentAndEnabled.Count() - 1 < autControlBase.Index ?
                        sameParentAndEnabled.ToArray()[sameParentAndEnabled.Count() - 1] :
                        sameParentAndEnabled.ToArray()[autControlBase.Index];

                // Exactly one candidate survived the filter.
                if (sameParentAndEnabled.Any())
                    return sameParentAndEnabled.First();

                // No candidate matched on Enabled, so the parent name alone decides, giving null
                // when no duplicate sits under that parent.
                return controlArray.FirstOrDefault(x => x.Parent.Name == autControlBase.Parent);
            }

            // Reached only when Find returned nothing.
            if (autControlBase.IsFakeName && !alreadyForcedFakeNames)
            {
                formBase.ConvertControlToAutomationControl();
                return FindControl(autControlBase, formBase, true);
            }

            return null;
        }

        /// <summary>
        /// Searches one legacy ToolBar. A button whose Name matches is returned directly; otherwise
        /// each button's drop-down menu is searched, and a match there returns the owning button
        /// with menuItem set. menuItem is null whenever the method returns null, because any
        /// non-null lookup ends the loop.
        /// </summary>
        private static ToolBarButton FindControlInToolBar(WinFormControlBaseData autControlBase, ToolBar toolBar, out MenuItem menuItem)
        {
            menuItem = null;
            
            var buttons = toolBar.Buttons.Cast<ToolBarButton>().ToList();

            foreach (ToolBarButton toolBarButton in buttons)
            {
                if (toolBarButton.Name.Equals(autControlBase.Name))
                {
                    return toolBarButton;
                }

                if (toolBarButton.DropDownMenu != null)
                {
                    var menuItems = toolBarButton.DropDownMenu.MenuItems.Cast<MenuItem>().ToList();

                    foreach (MenuItem item in menuItems)
                    {
                        menuItem = FindToolBarButtonMenuItem(item, autControlBase.Name, toolBarButton.Name);
                        if (menuItem != null)
                        {
                            // A matching menu item that is disabled or hidden raises an exception
                            // instead of being returned, and the exception propagates out of
                            // IsSomeSpecialControls.
                            if (!menuItem.Enabled || !menuItem.Visible)
                                throw new Exception("Este controle não pode ser clicado pois não está habilitado/visivel.");
                            else
                                return toolBarButton;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Items without a Name are compared by a generated name made of parentName, an underscore
        /// and Index, so the unnamed second item under button "btnPrint" is compared as
        /// "btnPrint_1". The item is tested before its children, so the first match in pre-order
        /// wins.
        /// </summary>
        private static MenuItem FindToolBarButtonMenuItem(MenuItem menuItem, string menuItemName, string parentName)
        {
            string name = string.IsNullOrEmpty(menuItem.Name) ? parentName + "_" + menuItem.Index : menuItem.Name;
            if (name.Equals(menuItemName))
            {
                return menuItem;
            }
            foreach (MenuItem item in menuItem.MenuItems)
            {
                var subButton = FindToolBarButtonMenuItem(item, menuItemName, item.Name);
                if (subButton != null)
                {
                    return subButton;
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts object, so the recursive calls can pass DropDownItems entries straight from the
        /// non-generic enumeration. The entry is cast, matched by Name, and then its drop-down
        /// children are searched depth first.
        /// </summary>
        private static ToolStripItem FindControlInToolStrip(object toolStripItem, WinFormControlBaseData autControlBase)
        {
            if (((ToolStripItem)toolStripItem).Name.Equals(autControlBase.Name))
            {
                return (ToolStripItem)toolStripItem;
            }

            if (toolStripItem is ToolStripDropDownButton dropDownButton)
            {
                foreach (var item in dropDownButton.DropDownItems)
                {
                    var subItem = FindControlInToolStrip(item, autControlBase);
                    if (subItem != null)
                    {
                        return subItem;
                    }
                }
            }

            // This block covers menu items, split buttons and other drop-down items. A
            // ToolStripDropDownButton also reaches it when the search above found nothing.
            if (toolStripItem is ToolStripDropDownItem dropDownItem)
            {
                foreach (var item in dropDownItem.DropDownItems)
                {
                    var subItem = FindControlInToolStrip(item, autControlBase);
                    if (subItem != null)
                    {
                        return subItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the control tree from controlBase looking for controls whose type is exactly
        /// ToolStrip; derived strips such as MenuStrip are descended into but not scanned. Only a
        /// strip's top-level Items are compared by Name, and a match is cast to ToolStripTextBox.
        /// When a match is found, toolStrip is the strip that holds it.
        /// </summary>
        private static ToolStripTextBox FindToolStripTextBox(WinFormControlBaseData autControlBase, Control controlBase, out ToolStrip toolStrip)
        {
            toolStrip = null;
            if (controlBase.GetType() == typeof(ToolStrip))
            {
                toolStrip = (ToolStrip)controlBase;

                foreach (var item in ((ToolStrip)controlBase).Items)
                {
                    var temp = (ToolStripItem)item;
                    {
                        if (temp.Name.Equals(autControlBase.Name))
                        {
                            return (ToolStripTextBox)item;
                        }
                    }
                }
            }

            // This is a depth-first descent, and each recursive call rewrites toolStrip through
            // the out parameter.
            foreach (Control subControl in controlBase.Controls)
            {
                var item = FindToolStripTextBox(autControlBase, subControl, out toolStrip);
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Same walk as FindToolStripTextBox, but for controls whose type is exactly MenuStrip.
        /// Each top-level item is cast to ToolStripMenuItem and checked by Name, and then its
        /// submenus are searched through the item overload. menuStrip is the strip holding the
        /// match when one is found.
        /// </summary>
        private static ToolStripMenuItem FindControlInMenuStrip(WinFormControlBaseData autControlBase, Control controlBase, out MenuStrip menuStrip)
        {
            menuStrip = null;
            if (controlBase.GetType() == typeof(MenuStrip))
            {
                menuStrip = (MenuStrip)controlBase;

                foreach (var item in ((MenuStrip)controlBase).Items)
                {
                    var temp = (ToolStripMenuItem)item;
                    {

                        if (temp.Name.Equals(autControlBase.Name))
                        {
                            return temp;
                        }

                        // The overload checks the item's Name again before walking its drop-down
                        // tree.
                        var submenu = FindControlInMenuStrip(autControlBase, temp);
                        if (submenu != null)
                        {
                            return submenu;
                        }
                    }
                }
            }
            foreach (Control subControl in controlBase.Controls)
            {
                var item = FindControlInMenuStrip(autControlBase, subControl, out menuStrip);
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches a menu item and its drop-down descendants depth first. Each child's Name is
        /// tested before its own submenu is opened, and HasDropDownItems keeps leaf items from
        /// being recursed into.
        /// </summary>
        private static ToolStripMenuItem FindControlInMenuStrip(WinFormControlBaseData autControlBase, ToolStripMenuItem toolStripMenuItem)
        {
            if (toolStripMenuItem.Name.Equals(autControlBase.Name))
            {
                return toolStripMenuItem;
            }
            // Only ToolStripMenuItem entries are searched; separators and other item types are
            // skipped.
            foreach (ToolStripMenuItem item in toolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>())
            {
                if (item.Name.Equals(autControlBase.Name))
                {
                    return item;
                }
                if (item.HasDropDownItems)
                {
                    var subItem = FindControlInMenuStrip(autControlBase, item);
                    if (subItem != null)
                    {
                        return subItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search over a TreeNode and its descendants. A node without a Name is matched
        /// by its Text with spaces removed, so Text "Open File" matches "OpenFile". On a match the
        /// compared name is written back to treeNode.Name, so the node later matches by Name even
        /// if its Text changes.
        /// </summary>
        public static TreeNode FindTreeNode(TreeNode treeNode, string treeNodeName)
        {
            string name = string.IsNullOrEmpty(treeNode.Name) ? treeNode.Text.Replace(" ", string.Empty) : treeNode.Name;

            if (name.Equals(treeNodeName))
            {
                treeNode.Name = name;
                return treeNode;
            }
            foreach (TreeNode subNode in treeNode.Nodes)
            {
                var node = FindTreeNode(subNode, treeNodeName);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Makes three passes over the list, in order of strictness: Text and name together, then
        /// Text alone, then name alone. When the recorded name is fake, each item's name is built
        /// from its Index, so the item at index 3 is compared as
        /// "System.Windows.Forms.ListViewItem3". Otherwise the item's real Name is used.
        /// </summary>
        private static ListViewItem FindListViewItem(WinFormControlBaseData autControlBase, ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
            {
                var fakeNameGenerated = autControlBase.IsFakeName ? "System.Windows.Forms.ListViewItem" + item.Index : item.Name;
                if (item.Text.Equals(autControlBase.Text) &&
                    fakeNameGenerated.Equals(autControlBase.Name))

                {
                    return item;
                }
            }

            // A Text match here is taken before any name-only match below.
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Text.Equals(autControlBase.Text))

                {
                    return item;
                }
            }


            foreach (ListViewItem item in listView.Items)
            {
                var fakeNameGenerated = autControlBase.IsFakeName ? "System.Windows.Forms.ListViewItem" + item.Index : item.Name;
                if (fakeNameGenerated.Equals(autControlBase.Name))

                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the control tree for a control whose type is exactly ComboBox, whose Name equals
        /// the recorded Parent, and which lists an entry equal to the recorded Name. The combo box
        /// is returned, not the entry.
        /// </summary>
        private static ComboBox FindComboBoxofItem(WinFormControlBaseData autControlBase, Control formBase)
        {
            if (formBase.GetType() == typeof(ComboBox) &&
                autControlBase.Parent.Equals(formBase.Name))
            {
                foreach (object item in ((ComboBox)formBase).Items)
                {
                    // A data-bound entry is a DataRowView, so the value in its row's first column
                    // is compared; every other entry is compared by its ToString.
                    var itemName = item.GetType() == typeof(System.Data.DataRowView) ? ((System.Data.DataRowView)item).Row[0].ToString() : item.ToString();

                    if (itemName.Equals(autControlBase.Name))
                    {
                        return (ComboBox)formBase;
                    }
                }
            }

            foreach (Control subControl in formBase.Controls)
            {
                var item = FindComboBoxofItem(autControlBase, subControl);
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true whenever the recorded Type is one of the handled special types, even if the
        /// search found nothing and targetControl is still null. Only an unhandled Type returns
        /// false, and then both out values stay null. parentControl carries the container or owner
        /// of the found object where a case sets it.
        /// </summary>
        public static bool IsSomeSpecialControls(out object targetControl, out object parentControl, WinFormControlBaseData autControlBase, Form formParent)
        {
            bool is_some_special_control = true;
            targetControl = parentControl = null;

            switch (autControlBase.Type)
            {
                case "System.Windows.Forms.ToolBarButton":

                    var toolBars = WaitSpecialItem<ToolBar>(autControlBase.Parent, formParent);
                    if (toolBars != null)
                    {
                        int temp = 0;

                        // temp counts toolbars, not hits. The loop stops at a found button only
                        // when the toolbar's position in the list equals Index; otherwise the next
                        // toolbar's result replaces targetControl.
                        foreach (ToolBar toolBar in toolBars)
                        {
                            targetControl = FindControlInToolBar(autControlBase, toolBar, out MenuItem mnuItem);

                            // A drop-down menu hit swaps roles: the menu item becomes the target
                            // and its owning button the parent. After a direct button hit,
                            // parentControl stays null.
                            if (mnuItem != null)
                            {
                                object tmp = targetControl;
                                targetControl = mnuItem;
                                parentControl = tmp;
                                break;
                            }

                            if (targetControl != null && temp == autControlBase.Index)
                            {
                                break;
                            }

                            temp++;
                        }
                    }
                    break;

                case "System.Windows.Forms.ToolStripMenuItem":

                    // Menu strips are searched first. If a ToolStrip named Parent appears within
                    // the wait, it becomes parentControl and supplies the target when it holds a
                    // match. The wait can block for about twenty seconds even after the menu strip
                    // matched.
                    targetControl = FindControlInMenuStrip(autControlBase, formParent, out MenuStrip menuStrip);
                    parentControl = menuStrip;

                    var toolsStripMenu = WaitSpecialItem<ToolStrip>(autControlBase.Parent, formParent);
                    if (toolsStripMenu != null)
                    {
                        // Only the first strip with that name is searched.
                        var toolStripMenu = toolsStripMenu.First();

                        parentControl = toolStripMenu;

                        foreach (ToolStripItem item in toolStripMenu.Items)
                        {
                            var itemFound = FindControlInToolStrip(item, autControlBase);
                            if (itemFound != null)
                            {
                                targetControl = itemFound;
                                break;
                            }
                        }
                    }
                    break;

                case "System.Windows.Forms.ToolStripTextBox":
                    targetControl = FindToolStripTextBox(autControlBase, formParent, out ToolStrip toolStrip);
                    parentControl = toolStrip;
                    break;

                case "System.Windows.Forms.ToolStripButton":

                    // A BindingNavigator is tried first. When none appears within the wait, a
                    // plain ToolStrip with the same name is awaited, so a miss can block for about
                    // twenty seconds per type. Only top-level items are compared, without
                    // descending into drop-downs.
                    var bindingNavigator = WaitSpecialItem<BindingNavigator>(autControlBase.Parent, formParent);
                    var toolStripButton = bindingNavigator ?? WaitSpecialItem<ToolStrip>(autControlBase.Parent, formParent);

                    if (toolStripButton != null)
                    {
                        var temp = toolStripButton.First();

                        foreach (ToolStripItem item in temp.Items)
                        {
                            if (item.Name.Equals(autControlBase.Name))
                            {
                                targetControl = item;
                                parentControl = temp;
                                break;
                            }
                        }
                    }
                    break;

                case "System.Windows.Forms.TreeNode":

                    var trees = WaitSpecialItem<TreeView>(autControlBase.Parent, formParent);
                    if (trees == null) //Faz nova tentativa
                    {
                        formParent.ConvertControlToAutomationControl();
                        trees = WaitSpecialItem<TreeView>(autControlBase.Parent, formParent);
                    }

                    // If the second wait also misses, targetControl stays null while the method
                    // still returns true.
                    if (trees != null)
                    {
                        // Only the first tree's root nodes are passed to FindTreeNode, which
                        // handles their descendants.
                        var tree = trees.First();

                        foreach (TreeNode treeNode in tree.Nodes)
                        {
                            var nodeFound = FindTreeNode(treeNode, autControlBase.Name);
                            if (nodeFound != null)
                            {
                                targetControl = nodeFound;
                                parentControl = tree;
                                break;
                            }
                        }
                    }
                    break;

                case "ComboBoxItemData":
                    // The target is the ComboBox holding the entry, and parentControl stays null.
                    targetControl = FindComboBoxofItem(autControlBase, formParent);
                    break;

                case "System.Windows.Forms.ListViewItem":
                    var listsViewItem = WaitSpecialItem<ListView>(autControlBase.Parent, formParent);
                    if (listsViewItem != null)
                    {
                        var listView = listsViewItem.First();

                        // The item search runs on the list view's UI thread when required. If the
                        // form has been disposed, SafeInvoke yields null.
                        targetControl = listView.InvokeRequired ? formParent.SafeInvoke(c => FindListViewItem(autControlBase, listView)) :
                                                          FindListViewItem(autControlBase, listView);
                    }

                    break;

                case "System.Windows.Forms.DataGridViewCell":
                    // The target is the first control named Parent rather than a cell, and no wait
                    // or type check applies.
                    var dataGridView = formParent.Controls.Find(autControlBase.Parent, true);
                    if (dataGridView.Length > 0)
                        targetControl = dataGridView[0];
                    break;

                case "System.Windows.Forms.ListBox.ListBoxItemData":

                    var listBoxs = formParent.Controls.Find(autControlBase.Parent, true);
                    if (listBoxs.Length > 0)
                    {
                        foreach (Control control in listBoxs)
                        {
                            // Accepts the first found control that has a parent named
                            // ListBoxParentName, or whose own Name equals Parent exactly. The cast
                            // requires the recorded data to be a ListBoxItemData.
                            if (control.Parent != null && (control.Parent.Name.Equals(((ListBoxItemData)autControlBase).ListBoxParentName) ||
                                                           control.Name.Equals(autControlBase.Parent)))
                            {
                                targetControl = control;
                                break;
                            }
                        }
                    }
                    break;

                default:
                    is_some_special_control = false;
                    break;
            }

            return is_some_special_control;
        }

        /// <summary>
        /// Polls the form's control tree for controls named itemName whose runtime type is exactly
        /// T, so subclasses do not count: WaitSpecialItem&lt;ToolStrip&gt; skips a MenuStrip or
        /// BindingNavigator with that name. A hit on the first check returns immediately. Otherwise
        /// the method sleeps one second between up to 20 retries, blocking the calling thread for
        /// about twenty seconds.
        /// </summary>
        private static IEnumerable<T> WaitSpecialItem<T>(string itemName, Form formParent) where T : Control
        {
            IEnumerable<Control> foundingItems = formParent.Controls.Find(itemName, true).Where(x => x.GetType() == typeof(T));

            int numTries = 20;

            while (!foundingItems.Any() && numTries > 0)
            {
                System.Threading.Thread.Sleep(AlraLioTimers.ASecond);
                // Retries filter by type as well, so only a control of type T ends the wait.
                foundingItems = formParent.Controls.Find(itemName, true).Where(x => x.GetType() == typeof(T));
                numTries--;
            }

            // When the counter has reached zero the method returns null rather than an empty
            // sequence, and null is what the callers test for.
            if (numTries <= 0)
                return null;

            try
            {
                // A failed cast returns null.
                return foundingItems.Cast<T>().ToList();
            }
            catch (InvalidCastException)
            {
                return null;
            }
        }
    }
}

/*
 * Carries out a recorded left or double-left click on a Windows Forms control, or on an item such
 * as a tree node, list entry or tool strip button. Click first resolves the target: the owning
 * form itself gets focus, a control found on the form is clicked through the
 * DictionaryControlClick type table, an item hosted by another control goes through the generic
 * type checks, and anything else goes to a plugin chosen by the recorded type name. Most helpers
 * hand the UI work to SafeInvokeAsync or SafeInvoke on the control and wrap it in try/catch, so
 * failures come back as error results rather than exceptions. C# user code attached to the action
 * runs only on the path where a control was found, before or after the click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace AlraLio.WinForms.Actions
{
    /// <summary>
    /// Classe dedicada ao evento de Click dos controles(somente dos formularios de windows forms). Podendo clicar normalmente e/ou com o duplo clique 
    /// - dependendo do tipo de controle clicado.
    /// </summary>
    public class AlraLioClick : AlraLioWinFormActionBase
    {
        /// <summary>
        /// Click strategies chosen per control type; the PerformClick and OnClick member names are
        /// also used, via ToString(), as the method names looked up by reflection, so renaming
        /// either member breaks those lookups.
        /// </summary>
        public enum EnumMethodNameToClick
        {
            PerformClick,
            SelectTab,
            Focus,
            OnClick,
            CheckUncheck,
            OnLinkLabelMouseClick
        }

        /// <summary>
        /// Maps each strategy to exact type full names. LeftClick(Control) compares the runtime
        /// type's FullName case-insensitively, so a class derived from Button has a different
        /// FullName, misses this table and falls back to the plugin lookup. LinkLabel derives from
        /// Label but has its own entry for the same reason. Each type name appears under only one
        /// key, so the first match found is the only one.
        /// </summary>
        static readonly Dictionary<EnumMethodNameToClick, List<string>> DictionaryControlClick = new Dictionary<EnumMethodNameToClick, List<string>>
        {
            { EnumMethodNameToClick.PerformClick, new List<string>{ typeof(Button).FullName } },
            { EnumMethodNameToClick.SelectTab, new List<string>{ typeof(TabPage).FullName } },
            { EnumMethodNameToClick.Focus, new List<string>{ typeof(TextBox).FullName, typeof(DateTimePicker).FullName } },
            { EnumMethodNameToClick.OnClick, new List<string>{ typeof(Label).FullName, typeof(Panel).FullName, typeof(ComboBox).FullName, typeof(RadioButton).FullName } },
            { EnumMethodNameToClick.CheckUncheck, new List<string>{ typeof(CheckBox).FullName } },
            { EnumMethodNameToClick.OnLinkLabelMouseClick, new List<string>{ typeof(LinkLabel).FullName } }
        };

        #region ## Funções de Apoio ##
        /// <summary>
        /// Dispatches BeginPerformClick on the control's thread and reports the dispatch, not the
        /// outcome of the click.
        /// </summary>
        public static WinFormActionResultBaseData PerformClick(Control control)
        {
            try
            {
                ((Control)control)
                    .SafeInvokeAsync(c => BeginPerformClick(c));

                // SuccessLeftClick means only that the click was dispatched. Errors raised inside
                // the delegate are not reported here when they happen after the call returns.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch
            {
                // The exception is discarded here, so this error result carries no message, unlike
                // the other helpers.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);
            }
        }

        /// <summary>
        /// Runs inside the dispatched delegate. A disabled control is enabled first because
        /// Button.PerformClick raises Click only when the button can be selected, and it is left
        /// enabled afterwards.
        /// </summary>
        static void BeginPerformClick(Control control)
        {
            if (!control.Enabled)
                control.Enabled = true;

            var button = control as Button;

            if (button != null)
                button.PerformClick();
            else
            {
                // For non-Button controls, a method named PerformClick, public or not, is found by
                // reflection; if the type has none, GetMethod returns null and the Invoke call
                // throws inside the delegate.
                var method = control.GetType().GetMethod(EnumMethodNameToClick.PerformClick.ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method.Invoke(control, null);
            }
        }

        /// <summary>
        /// Selects the page on its owning TabControl. The page's Parent must be a TabControl,
        /// otherwise the cast throws InvalidCastException, which is returned as ErrorLeftClick with
        /// its message.
        /// </summary>
        static WinFormActionResultBaseData LeftClick(TabPage tabPage)
        {
            try
            {
                ((TabControl)tabPage.Parent).SafeInvokeAsync(c =>
                   {
                       var tabControl = (TabControl)tabPage.Parent;
                       // Selection is by the page's Name, so the page must have a name that
                       // identifies it within the TabControl's pages.
                       tabControl.SelectTab(tabPage.Name);
                   });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }
        #endregion

        #region ## Métodos ##

        #region + Públicos +
        /// <summary>
        /// Entry point for a click action. Precondition: winFormActionParams.Action must be a
        /// WinFormActionData, because the as-cast yields null otherwise and the next access throws
        /// outside any try block. The target is resolved in a fixed order: the form itself, then a
        /// control found on the form, then a special hosted item, then a plugin.
        /// </summary>
        public WinFormActionResultBaseData Click(WinFormActionParams winFormActionParams, Form formOnwner)
        {
            var winFormActionData = winFormActionParams.Action as WinFormActionData;

            // The ordinal, case-sensitive name match treats a recorded control named like the form
            // as the form, which is focused rather than clicked, whatever the action type,
            // including DoubleLeftClick.
            if (winFormActionData.WinFormControlBase.Name.Equals(formOnwner.Name))
                return Focus(formOnwner);

            var findControl = ControlFinder.FindControl(winFormActionData.WinFormControlBase, formOnwner, false);

            if (findControl != null)
            {
                // User code is considered only on this path. Special items and plugin clicks
                // ignore CSharpCode.
                if (!string.IsNullOrEmpty(winFormActionParams.CSharpCode))
                {
                    // With Beginning, the user code runs before the click and a failing script stops
                    // the click. With End, the click runs first and the script runs only if the
                    // click succeeded.
                    if (winFormActionParams.CSharpCodeExecutionTime == ExecutionTimeEnum.Beginning)
                    {
                        var cSharpCodeActionOnControlResult = ExecuteCSharpCode(winFormActionParams.CSharpCode, findControl, winFormActionParams.Version);
                        if (cSharpCodeActionOnControlResult.IsError)
                            return cSharpCodeActionOnControlResult;

                        // When the script succeeds, its result is dropped and the click result is
                        // returned.
                        return InternalClick(winFormActionData.WinFormAction, findControl);
                    }

                    var actionResult = InternalClick(winFormActionData.WinFormAction, findControl);
                    if (actionResult.IsError)
                        return actionResult;

                    var codeCSharpResult = ExecuteCSharpCode(winFormActionParams.CSharpCode, findControl, winFormActionParams.Version);
                    if (codeCSharpResult.IsError)
                        return codeCSharpResult;

                    // When both steps succeed, the click result is returned rather than the script
                    // result.
                    return actionResult;
                }
                return InternalClick(winFormActionData.WinFormAction, findControl);
            }

            // Reached only when FindControl found nothing. The out values feed the generic
            // overloads in argument order: findControlParent becomes the clicked item (TControl)
            // and internalChild its container (TParent).
            var isSpecialControl = ControlFinder.IsSomeSpecialControls(out var findControlParent, out var internalChild, winFormActionData.WinFormControlBase, formOnwner);

            if (isSpecialControl)
            {
                // Recognised as special but with nothing found to click, so this is reported as
                // not found rather than passed to plugins.
                if (findControlParent == null)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound, "Este controle não foi encontrado.");
                else {
                    var actionResult = InternalClick(findControlParent, internalChild, winFormActionData.WinFormAction, winFormActionData.WinFormControlBase);
                    return actionResult;
                }
            }

            // Fallback for targets that are neither found nor special: the click is delegated to a
            // plugin keyed by the recorded type name, with the form as the owner.
            var result = InternalClick(winFormActionData.WinFormAction, winFormActionData.WinFormControlBase, formOnwner);

            return result;
        }
        #endregion

        #region + Privados +
        /// <summary>
        /// Only LeftClick is handled for hosted items. DoubleLeftClick and any other value fall
        /// through to the not-implemented log named after the item's runtime type.
        /// </summary>
        WinFormActionResultBaseData InternalClick<TControl, TParent>(TControl control, TParent controlParent, WinFormActionEnum clickType, WinFormControlBaseData autControlBase)
        {
            switch (clickType)
            {
                case WinFormActionEnum.LeftClick:
                    return LeftClick(control, controlParent, autControlBase);
                case WinFormActionEnum.DoubleLeftClick:
                    break;
            }

            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// Found controls also support only LeftClick here, so a double click on a control that
        /// FindControl resolves is logged as not implemented, even if a double-click plugin exists
        /// for its type.
        /// </summary>
        WinFormActionResultBaseData InternalClick(WinFormActionEnum clickType, Control control)
        {
            switch (clickType)
            {
                case WinFormActionEnum.LeftClick:
                    return LeftClick(control);
                case WinFormActionEnum.DoubleLeftClick:
                    break;
            }

            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// The only route that supports DoubleLeftClick, because both click kinds are delegated to
        /// plugins by the recorded type name.
        /// </summary>
        WinFormActionResultBaseData InternalClick(WinFormActionEnum clickType, WinFormControlBaseData autControlBase, Form formOwner)
        {
            switch (clickType)
            {
                case WinFormActionEnum.LeftClick:
                    return LeftClick(autControlBase, formOwner);
                case WinFormActionEnum.DoubleLeftClick:
                    return DoubleLeftClick(autControlBase, formOwner);
            }

            return WinFormActionResultBaseData.GetNotImplementedLog(autControlBase.Type);
        }

        /// <summary>
        /// A missing plugin is turned into a thrown exception so that it and any exception from the
        /// plugin itself reach the same catch and come back as ErrorDoubleLeftClick with the
        /// message.
        /// </summary>
        WinFormActionResultBaseData DoubleLeftClick(WinFormControlBaseData autControlBase, Control formOwner)
        {
            try
            {
                var plugin = AlraLioPlugins.GetPlugin<IAlraLioControlDoubleLeftClick>(autControlBase.Type);
                if (plugin != null)
                    return plugin.DoubleLeftClick(formOwner, autControlBase);

                throw new Exception("Este controle do tipo " + autControlBase.Type + " nao suporta duplo clique e/ou ainda nao foi implementado na automaçao.");
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorDoubleLeftClick, e.Message);
            }
        }

        /// <summary>
        /// Same pattern as DoubleLeftClick. A missing plugin or a plugin exception becomes
        /// ErrorLeftClick with the message.
        /// </summary>
        WinFormActionResultBaseData LeftClick(WinFormControlBaseData autControlBase, Control formOwner)
        {
            try
            {
                var plugin = AlraLioPlugins.GetPlugin<IAlraLioControlLeftClick>(autControlBase.Type);
                if (plugin != null)
                    return plugin.LeftClick(formOwner, autControlBase);

                throw new Exception("Este controle do tipo " + autControlBase.Type + " nao suporta clique e/ou ainda não foi implementado na automaçao.");
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }
        }

        /// <summary>
        /// Picks the strategy from DictionaryControlClick by the control's runtime type. With no
        /// table entry it tries a plugin, and if there is no plugin either it returns the
        /// not-implemented log at the end.
        /// </summary>
        WinFormActionResultBaseData LeftClick(Control control)
        {
            var methodPair = DictionaryControlClick
                .FirstOrDefault(x => x.Value.Exists(y => y.Equals(control.GetType().FullName, StringComparison.InvariantCultureIgnoreCase)));

            // FirstOrDefault on a dictionary returns a default KeyValuePair (Key PerformClick,
            // Value null) when nothing matches. Every real entry has a non-null list, so equality
            // with the default means no match.
            if (methodPair.Equals(default(KeyValuePair<EnumMethodNameToClick, List<string>>)))
            {
                #region ::Plugins::
                try
                {
                    // The plugin key here is the control's namespace, not its type name. For
                    // example, a control of type My.Lib.Grid is looked up under My.Lib, unlike the
                    // recorded type name used by the other plugin lookups.
                    var plugin = AlraLioPlugins.GetPlugin<IAlraLioControlLeftClick>(control.GetType().Namespace);
                    if (plugin != null)
                        return plugin.LeftClick(control);
                }
                catch (Exception e)
                {
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
                }
                #endregion
            }
            else
            {
                // The casts below match the types listed under each key in DictionaryControlClick,
                // which were matched by the control's exact type name.
                switch (methodPair.Key)
                {
                    case EnumMethodNameToClick.PerformClick:
                        return PerformClick(control);
                    case EnumMethodNameToClick.SelectTab:
                        return LeftClick((TabPage)control);
                    case EnumMethodNameToClick.Focus:
                        return Focus(control);
                    case EnumMethodNameToClick.OnClick:
                        return OnClick(control);
                    case EnumMethodNameToClick.CheckUncheck:
                        return CheckUncheck((CheckBox)control);
                    case EnumMethodNameToClick.OnLinkLabelMouseClick:
                        return OnLinkLabelMouseClick((LinkLabel)control);
                }
            }

            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// Check boxes use the same reflected OnClick path as labels and panels. Any change of
        /// check state comes from the CheckBox's own OnClick handling.
        /// </summary>
        public static WinFormActionResultBaseData CheckUncheck(CheckBox checkBox)
        {
            try
            {
                return OnClick(checkBox);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Raises the LinkClicked event through the protected OnLinkClicked. Only the first entry
        /// of Links is used, so other links in the same label cannot be clicked this way, and a
        /// label with no links fails inside the delegate.
        /// </summary>
        public static WinFormActionResultBaseData OnLinkLabelMouseClick(LinkLabel linkLabel)
        {
            try
            {
                ((Control)linkLabel).SafeInvokeAsync(c =>
                {
                    var method = linkLabel.GetType().GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                    var linkLabelLinkClickedEventArgs = new LinkLabelLinkClickedEventArgs(linkLabel.Links[0]);
                    method.Invoke(linkLabel, new object[] { linkLabelLinkClickedEventArgs });

                    // Pushes the value of the first data binding back to its source, so a bound
                    // property changed by the click handler is committed. Any further bindings are
                    // not written.
                    if (linkLabel.DataBindings.Count > 0)
                        linkLabel.DataBindings[0].WriteValue();
                });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Calls the protected OnClick(EventArgs) found by reflection. NonPublic lookup still finds
        /// it because Control.OnClick is protected and inherited. This raises Click only, so
        /// MouseDown, MouseUp and MouseClick handlers do not run.
        /// </summary>
        public static WinFormActionResultBaseData OnClick(Control control)
        {
            try
            {
                ((Control)control)
                    .SafeInvokeAsync(c =>
                    {
                        var method = control.GetType().GetMethod(EnumMethodNameToClick.OnClick.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);

                        method.Invoke(control, new object[] { EventArgs.Empty });

                        // Same write-back of the first binding as for link labels, so bound values
                        // such as a radio button's Checked reach the data source.
                        if (control.DataBindings.Count > 0)
                            control.DataBindings[0].WriteValue();
                    });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Used for text inputs, date pickers and the owning form. Select makes the control active
        /// in its container, and Focus gives it input focus. A control that cannot take focus still
        /// yields SuccessLeftClick, because Focus's return value is ignored.
        /// </summary>
        public static WinFormActionResultBaseData Focus(Control control)
        {
            try
            {
                ((Control)control)
                    .SafeInvokeAsync(ctrl =>
                    {
                        ctrl.Select();
                        ctrl.Focus();
                    });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Dispatches a hosted item by exact runtime type, checked in this order. Order matters:
        /// BindingNavigator derives from ToolStrip, so its check must come before the general
        /// ToolStrip check that accepts subclasses. The ToolStripMenuItem check accepts only
        /// ToolStrip or a type whose direct base is ToolStrip. Anything unmatched gets the
        /// not-implemented log.
        /// </summary>
        WinFormActionResultBaseData LeftClick<TControl, TParent>(TControl control, TParent controlParent, WinFormControlBaseData autControlBase)
        {
            if (control.GetType() == typeof(ListViewItem))
                return LeftClick(control as ListViewItem);
            if (control.GetType() == typeof(ToolBarButton))
                return LeftClick(control as ToolBarButton);
            if (control.GetType() == typeof(ComboBox))
                return ControlExtensions.LeftClick(control as ComboBox, (ComboBoxItemData)autControlBase);
            if (control.GetType() == typeof(ToolStripButton) && controlParent.GetType() == typeof(BindingNavigator))
                return LeftClick(control as ToolStripButton, controlParent as BindingNavigator);
            if (control.GetType() == typeof(ToolStripButton) && (controlParent.GetType() == typeof(ToolStrip) || controlParent.GetType().IsSubclassOf(typeof(ToolStrip))))
                return LeftClick(control as ToolStripButton, controlParent as ToolStrip);
            if (control.GetType() == typeof(ToolStripMenuItem) && controlParent.GetType() == typeof(MenuStrip))
                return LeftClick(control as ToolStripMenuItem, controlParent as MenuStrip);
            if (control.GetType() == typeof(ToolStripMenuItem) && (controlParent.GetType() == typeof(ToolStrip) || controlParent.GetType().BaseType == typeof(ToolStrip)))
                return LeftClick(control as ToolStripMenuItem, controlParent as ToolStrip);
            if (control.GetType() == typeof(TreeNode))
                return LeftClick(control as TreeNode, controlParent as TreeView);
            if (control.GetType() == typeof(DataGridView))
                return DataGridViewExtensions.CellClick(control as DataGridView, (TableCellControlData)autControlBase);
            if (control.GetType() == typeof(ListBox))
                return ControlExtensions.Click(control as ListBox, (ListBoxItemData)autControlBase);
            // Matched on the container alone, and this is the only check that tolerates a null
            // container.
            if (controlParent != null && controlParent.GetType() == typeof(ToolBarButton))
                return LeftClick(control as MenuItem, controlParent as ToolBarButton);
            if (control.GetType() == typeof(ToolStripTextBox) && controlParent.GetType() == typeof(ToolStrip))
                return LeftClick(control as ToolStripTextBox, controlParent as ToolStrip);
            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// Simulates a left click on a node. NodeMouseClick is raised through the protected
        /// OnNodeMouseClick with one click at the node's top-left corner, then the node is
        /// expanded, selected and its Checked state flipped, so two clicks restore the original
        /// check state.
        /// </summary>
        public static WinFormActionResultBaseData LeftClick(TreeNode treeNode, TreeView treeView)
        {
            try
            {
                ((Control)treeView)
                    .SafeInvokeAsync(c =>
                    {
                        var method = treeView.GetType().GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);

                        method.Invoke(treeView, new object[]{ new TreeNodeMouseClickEventArgs(treeNode, MouseButtons.Left, 1,
                            treeNode.Bounds.Location.X, treeNode.Bounds.Location.Y)});

                        treeNode.Expand();
                        treeView.SelectedNode = treeNode;
                        treeNode.Checked = !treeNode.Checked;
                    });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Unlike most helpers this one is synchronous: off the UI thread it re-runs itself through
        /// SafeInvoke on the ListView and returns that result, so the result reflects the real
        /// outcome.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ListViewItem listViewItem)
        {
            try
            {
                if (listViewItem.ListView.InvokeRequired)
                    return listViewItem.ListView
                        .SafeInvoke(view => LeftClick(listViewItem));

                // Rejects an index beyond the list. For example, with 3 items an index of 3 gives
                // 3 + 1 = 4 > 3, which returns ErrorControlNotFound.
                if (listViewItem.Index + 1 > listViewItem.ListView.Items.Count)
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound, "Este controle não foi encontrado.");

                // Focuses and selects the item, then flips its Checked state, so every click
                // toggles the check box of a list view that shows them.
                listViewItem.ListView.FocusedItem = listViewItem;
                listViewItem.ListView.Items[listViewItem.Index].Focused = listViewItem.ListView.Items[listViewItem.Index].Selected = true;
                listViewItem.ListView.Items[listViewItem.Index].Checked = !listViewItem.ListView.Items[listViewItem.Index].Checked;

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Raises the legacy ToolBar's ButtonClick through its protected OnButtonClick. The
        /// button's Parent must be a ToolBar for the cast and the lookup.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolBarButton toolBarButton)
        {
            try
            {
                ((ToolBar)toolBarButton.Parent)
                    .SafeInvokeAsync(c =>
                    {
                        var method = toolBarButton.Parent.GetType().GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic);

                        method.Invoke(toolBarButton.Parent, new object[]{ new ToolBarButtonClickEventArgs(toolBarButton) });
                    });

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Clicks a drop-down menu item of a legacy toolbar button, dispatched on the ToolBar that
        /// owns that button.
        /// </summary>
        WinFormActionResultBaseData LeftClick(MenuItem menuItem, ToolBarButton toolBarButtonParent)
        {
            try
            {
                ((ToolBar)toolBarButtonParent.Parent)
                    .SafeInvokeAsync(c => menuItem.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// ToolStripItem.PerformClick raises Click only for an enabled item, and unlike the Button
        /// path nothing enables it first.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolStripMenuItem menuItem, MenuStrip menuStrip)
        {
            try
            {
                ((MenuStrip)menuStrip)
                    .SafeInvokeAsync(c => menuItem.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Same as the MenuStrip overload, used for menu items on a ToolStrip or a type derived
        /// directly from it.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolStripMenuItem menuItem, ToolStrip toolStrip)
        {
            try
            {
                ((ToolStrip)toolStrip)
                    .SafeInvokeAsync(c => menuItem.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Navigator buttons are clicked through PerformClick, so the navigator's own Click
        /// handlers do the record movement or change.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolStripButton tsButton, BindingNavigator bindingNavigator)
        {
            try
            {
                ((BindingNavigator)bindingNavigator)
                    .SafeInvokeAsync(c => tsButton.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Same dispatch for a button on a ToolStrip or any subclass other than BindingNavigator,
        /// which the earlier check takes.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolStripButton tsButton, ToolStrip toolStrip)
        {
            try
            {
                ((ToolStrip)toolStrip)
                    .SafeInvokeAsync(c => tsButton.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Raises the item's Click event only. It does not give the text box focus or enter any
        /// text.
        /// </summary>
        WinFormActionResultBaseData LeftClick(ToolStripTextBox toolStripTextBox, ToolStrip toolStrip)
        {
            try
            {
                ((ToolStrip)toolStrip)
                    .SafeInvokeAsync(c => toolStripTextBox.PerformClick());

                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }
        #endregion

        #endregion
    }
}

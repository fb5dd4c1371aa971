using System;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms.Common;
using AlraLio.WinForms.Controls;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace AlraLio.WinForms.Actions
{
    /// <summary>
    /// Entry point for the type-text action; tries a direct control lookup, then special controls
    /// (grid, toolbar text box), then plugins registered for the control type.
    /// </summary>
    public class AlraLioTypeText : AlraLioWinFormActionBase
    {
        public static WinFormActionResultBaseData TypeText(WinFormActionParams winFormActionParams,
            WinFormTypeTextActionData typeTextAction, Form formOnwner)
        {
            //Busca Normal pelo controle
            var control = ControlFinder.FindControl(typeTextAction.WinFormControlBase, formOnwner, false);

            if (control != null)
            {
                // Condition code runs only when the action carries C# code; otherwise the text is
                // typed with no condition step.
                if (!string.IsNullOrEmpty(winFormActionParams.CSharpCode))
                {
                    // With Beginning, a failing condition stops the action and nothing is typed.
                    if (winFormActionParams.CSharpCodeExecutionTime == ExecutionTimeEnum.Beginning)
                    {
                        var winFormActionResultCondition =
                            ExecuteCSharpCode(winFormActionParams.CSharpCode, control, winFormActionParams.Version);

                        if (winFormActionResultCondition.IsError)
                        {
                            return winFormActionResultCondition;
                        }

                        // On success the condition result is discarded and the typing result is
                        // returned.
                        return DefaultTypeText(control, typeTextAction.WinFormControlBase, typeTextAction.Text);
                    }
                    else
                    {
                        // Any other execution time types first; the condition only runs if typing
                        // succeeded.
                        var winFormActionResultDefault =
                            DefaultTypeText(control, typeTextAction.WinFormControlBase, typeTextAction.Text);

                        if (winFormActionResultDefault.IsError)
                        {
                            return winFormActionResultDefault;
                        }

                        var winFormActionResultCondition =
                            ExecuteCSharpCode(winFormActionParams.CSharpCode, control, winFormActionParams.Version);

                        if (winFormActionResultCondition.IsError)
                        {
                            return winFormActionResultCondition;
                        }

                        // When both steps succeed the typing result is returned, not the condition
                        // result.
                        return winFormActionResultDefault;
                    }
                }
                else
                {
                    return DefaultTypeText(control, typeTextAction.WinFormControlBase, typeTextAction.Text);
                }
            }
            else
            {
                //Verifica se é algum controle especial
                object controlSpecial;
                object controlParent;
                // Reached only when the normal lookup returned null; the special lookup supplies
                // both the control and its parent.
                bool controlSpecialFinded =
                    ControlFinder.IsSomeSpecialControls(out controlSpecial, out controlParent,
                        typeTextAction.WinFormControlBase, formOnwner);
                if (controlSpecialFinded)
                {
                    return SpecialControlTypeText(controlSpecial, controlParent, typeTextAction.WinFormControlBase,
                        typeTextAction.Text);
                }

                //Busca todos os controles dos plugins pelo Type
                return InternalTypeText(typeTextAction.WinFormControlBase, formOnwner, typeTextAction.Text);
            }
        }

        /// <summary>
        /// Tipar nos controles internos com o método TypeText da Classe que implementa
        /// IAlraLioControlTypeText no plugin
        /// </summary>
        /// <param name="autControlBase">Controle de automação</param>
        /// <param name="formOnwner">Janela atual</param>
        /// <param name="text">Texto a ser tipado</param>
        /// <returns></returns>
        private static WinFormActionResultBaseData InternalTypeText(WinFormControlBaseData autControlBase,
            Form formOnwner, string text)
        {
            try
            {
                // Exceptions thrown by plugin lookup or by the plugin itself become ErrorSetText
                // with the exception message.
                var implementedControl = AlraLioPlugins.GetPlugin<IAlraLioControlTypeText>(autControlBase.Type);
                if (implementedControl != null)
                {
                    return implementedControl.TypeText(autControlBase, formOnwner, text);
                }
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }

            // Also reached when no plugin is registered for the type, so "not found" covers "no
            // handler" too.
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound,
                AlraLioMessages.ErrorControlNotFound);
        }

        /// <summary>
        /// Realiza a digitação direta no controle quando encontrado
        /// </summary>
        /// <param name="control">controle a receber o texto</param>
        /// <param name="autControlBase">controle de automação</param>
        /// <param name="text">texto a ser digitado no controle</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData DefaultTypeText(Control control,
            WinFormControlBaseData autControlBase, string text)
        {
            try
            {
                // The plugin is used only for the "ICSharpCode.TextEditor.TextArea" type; any
                // other type, even one with a plugin, gets the plain Text assignment below.
                var implementedControl = AlraLioPlugins.GetPlugin<IAlraLioControlTypeText>(autControlBase.Type);
                if (implementedControl != null &&
                    autControlBase.Type.Equals("ICSharpCode.TextEditor.TextArea",
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    return implementedControl.TypeText(autControlBase, control, text);
                }
                else
                {
                    // The lambda is posted to the control's thread, so Success is returned before
                    // the text is set, and errors inside the lambda are not caught by this try
                    // block.
                    control.SafeInvokeAsync(ctrl =>
                    {
                        AlraLioClick.Focus(ctrl);
                        ctrl.Text = text;
                        // Writes the new Text back through the first binding only, so the bound
                        // source sees the value without waiting for a validation event.
                        if (ctrl.DataBindings.Count > 0)
                        {
                            ctrl.DataBindings[0].WriteValue();
                        }

                        //Colocado para dar o focus na janela e não apenas no controle
                        if (ctrl.FindForm() != null)
                        {
                            // The focus is moved to the owning form after typing; a control with
                            // no form is left with focus on itself.
                            AlraLioClick.Focus(ctrl.FindForm());
                        }
                    });
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
                }
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }
        }

        /// <summary>
        /// Resolve ação de digitação em controles especiais
        /// </summary>
        /// <typeparam name="TControl">Tipo do controle atual</typeparam>
        /// <typeparam name="TParent">Tipo do controle pai</typeparam>
        /// <param name="control">Atual</param>
        /// <param name="controlParent">Controle Pai</param>
        /// <param name="autControlBase">Dados do controle gerados na automação</param>
        /// <param name="text">Texto para ser digitado</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData SpecialControlTypeText<TControl, TParent>(TControl control,
            TParent controlParent, WinFormControlBaseData autControlBase, string text)
        {
            // Exact type checks: subclasses of DataGridView or ToolStripTextBox fall through to
            // "not implemented".
            if (control.GetType() == typeof(DataGridView))
            {
                // The grid path assumes the automation data is a TableCellControlData; any other
                // type makes the cast throw.
                return (control as DataGridView).CellTypeText((TableCellControlData)autControlBase, text);
            }
            else if (control.GetType() == typeof(ToolStripTextBox) && controlParent.GetType() == typeof(ToolStrip))
            {
                // A ToolStripTextBox is typed only when its parent is exactly a ToolStrip, not a
                // MenuStrip or StatusStrip.
                return ToolStripTextBoxTypeText(control as ToolStripTextBox, controlParent as ToolStrip, text);
            }

            return WinFormActionResultBaseData.GetNotImplementedLog(control.GetType().FullName);
        }

        /// <summary>
        /// Digitar em um item do ToolStrip
        /// </summary>
        /// <param name="toolStripTextBox">TextBox</param>
        /// <param name="toolStrip">Controle Pai</param>
        /// <param name="text">Texto a ser digitado</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData ToolStripTextBoxTypeText(ToolStripTextBox toolStripTextBox,
            ToolStrip toolStrip, string text)
        {
            try
            {
                // The invoke goes through the ToolStrip, because a ToolStripTextBox is an item and
                // not a Control with its own handle.
                toolStrip.SafeInvokeAsync(c =>
                {
                    toolStripTextBox.Text = text;
                });
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }
        }
    }
}

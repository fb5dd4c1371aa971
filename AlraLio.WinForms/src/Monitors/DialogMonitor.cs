/*
 * Watches UI Automation for windows opened anywhere under the desktop root and keeps only dialogs
 * that belong to the current process. Each one becomes a DialogBoxData holding its text, its title
 * and those invokable buttons whose ids are numeric. StartMonitoring clears every automation event
 * handler in the process before it subscribes, and StopMonitoring clears them all again, so
 * handlers registered elsewhere are removed too. Each captured dialog is enqueued on DialogsRaised
 * and then passed to MesssageBoxRaising, so queue readers and event subscribers share one
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Automation;
using AlraLio.Common.Contracts;
using AlraLio.Core.Common.Utils;
using AlraLio.WinForms.Extensions;

namespace AlraLio.WinForms.Monitors
{
    public class DialogMonitor
    {
        private readonly AlraLioQueue<DialogBoxData> _dialogsRaised;
        public event EventHandler<DialogMonitorEventArgs> MesssageBoxRaising;

        public AlraLioQueue<DialogBoxData> DialogsRaised
        {
            get { return _dialogsRaised; }
        }

        public DialogMonitor()
        {
            _dialogsRaised = new AlraLioQueue<DialogBoxData>();
        }

        protected virtual void OnMesssageBoxRaising(DialogMonitorEventArgs e)
        {
            // Copied to a local so that a subscriber removed on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = MesssageBoxRaising;
            if (handler != null) handler(this, e);
        }

        public void StartMonitoring()
        {
            // Removing all handlers first means a second StartMonitoring call does not subscribe
            // the window handler twice.
            Automation.RemoveAllEventHandlers();
                Automation.AddAutomationEventHandler(WindowPattern.WindowOpenedEvent, AutomationElement.RootElement, TreeScope.Descendants, MonitoringEventHandler);
        }

        public void StopMonitoring()
        {
            Automation.RemoveAllEventHandlers();
        }

        private void MonitoringEventHandler(object sender, AutomationEventArgs automationEventArgs)
        {
            // The sender is the opened window. The empty catch below swallows any exception,
            // including a null element or a window that closed before its properties were read,
            // and that window is then ignored.
            var element = sender as AutomationElement;

            try
            {
                //Verifica se é um dialog
                if ((int) element.GetCurrentPropertyValue(AutomationElement.ProcessIdProperty) != Process.GetCurrentProcess().Id ||
                    (element.GetCurrentPropertyValue(AutomationElement.ClassNameProperty) as string != "#32770"))
                    return;
                    
                // Text and title are searched among direct children only. A missing text child
                // becomes an empty Text, while a missing title bar throws when its name is read
                // and is swallowed here.
                var text = element.FindFirst(TreeScope.Children, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Text));
                var title = element.FindFirst(TreeScope.Children, new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.TitleBar));
                var condition = new AndCondition(
                            new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.Button),
                            new PropertyCondition(AutomationElement.IsInvokePatternAvailableProperty, true));

                //Erro de binding no codigo, as vezes carrega os itens do messagebox mesmo sem esperar, 
                FillDialogPropertiesAndRaiseEvent(element, title, text, condition);
            }
            catch 
            {
            }


        }

        private void FillDialogPropertiesAndRaiseEvent(AutomationElement element, AutomationElement title,
            AutomationElement text, AndCondition condition)
        {
            AutomationElementCollection buttons = null;
            var loop = false;
            var attempts = 0;
            // Waits briefly while the only invokable button is the cancel one, as happens on a partly
            // built dialog; a dialog that really shows just a cancel button is accepted after a
            // bounded number of retries.
            while (!loop)
            {
                //Quando da o defeito, o componente recupera um messagebox modal do outro sem que este esteja totalmente carregado.
                //E acaba bugando
                buttons = element.FindAll(TreeScope.Children, condition);
                // The counter advances only when the first two tests pass, so a lone cancel button
                // is accepted after 49 sleeps of 20 ms, about one second.
                if (buttons.Count == 1 && buttons[0].Current.Name.ToLower().Contains("cancel") && ++attempts < 50)
                {
                    System.Threading.Thread.Sleep(20);
                }
                else
                    loop = true;
            }

            var dialogBox = new DialogBoxData {
                Text = text == null ? string.Empty : text.Current.Name,
                Title = title.Current.Name,
                AutomationElement = element
            };

            var indexes = new List<int>();
            foreach (AutomationElement button in buttons)
            {
                int index;
                // A button whose AutomationId is not an integer is skipped, both as a child and as
                // an index. A parsed id is stored back in canonical form, so "02" becomes "2".
                var isIndex = int.TryParse(button.Current.AutomationId, out index);
                if (!isIndex)
                    continue;

                indexes.Add(index);
                dialogBox.ChildElements.Add(new AlraLioAutomationElement
                {
                    AutomationId = index.ToString(),
                    AutomationElement = button,
                    ElementName = button.Current.Name,
                    Parent = dialogBox
                });
            }

            MessageBoxTypeEnum type;
            dialogBox.Buttons = dialogBox.ChildElements.GetMessageBoxButtons(out type, indexes.ToArray());
            dialogBox.MessageBoxType = type;

            // Enqueued before the event fires, so a handler that reads DialogsRaised already finds
            // this dialog.
            _dialogsRaised.Enqueue(dialogBox);

            OnMesssageBoxRaising(new DialogMonitorEventArgs(dialogBox));
        }
    }

    /// <summary>
    /// The parameterless constructor leaves DialogBox null.
    /// </summary>
    public class DialogMonitorEventArgs : EventArgs
    {
        public DialogMonitorEventArgs()
        {
        }

        public DialogMonitorEventArgs(DialogBoxData dialogBox)
        {
            DialogBox = dialogBox;
        }

        public DialogBoxData DialogBox { get; set; }
    }
}

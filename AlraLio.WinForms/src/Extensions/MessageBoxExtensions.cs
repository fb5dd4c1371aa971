/*
 * Recognizes standard Windows dialogs by their button ids and operates them through UI Automation.
 * GetMessageBoxButtons turns an ordered list of button ids into a MessageBoxButtons value and a
 * dialog kind. ExecuteMessageBox takes a DialogBoxData and picks the child button matching its
 * DialogResult. For open and save dialogs it first types the file name folder by folder, then
 * presses that button. Every press goes through InvokeAction, which retries up to five times and
 * alternates a plain InvokePattern call with a TestStack.White lookup in the current process.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AlraLio.Common.Contracts;
using System.Windows.Automation;

#endregion

namespace AlraLio.WinForms.Extensions
{
    public static class MessageBoxExtensions
    {
        #region Constants
        //BUTTONS
        public const int Ok = 1;
        /// <summary>
        /// Ok through No equal the standard Win32 dialog button ids 1 to 7, which GetMsgBoxButton
        /// compares with each child's automation id.
        /// </summary>
        public const int Cancel = 2;
        public const int Abort = 3;
        public const int Retry = 4;
        public const int Ignore = 5;
        public const int Yes = 6;
        public const int No = 7;

        //available MsgBox
        public const int CreateNewFolder = 0x000037C6;
        public const int Open = 1148;
        #endregion

        /// <summary>
        /// Retorna os Buttons DialogResult.OK, DialogResult.OKCancel ou DialogResult.AbortRetryIgnore de acordo com as opções de buttons
        /// </summary>
        /// <param name="button"></param>
        /// <param name="buttons">Buttons disponíveis</param>
        /// <returns>Retorna os Buttons DialogResult.OK, DialogResult.OKCancel ou DialogResult.AbortRetryIgnore</returns>
        public static MessageBoxButtons GetMessageBoxButtons(this List<AlraLioAutomationElement> automationElement, out MessageBoxTypeEnum messageBoxType, params int[] buttons)
        {
            // Defaults to a plain message box, and only the OK/Cancel and folder cases below
            // change it. Ids are matched in the given order, so (2, 1) matches nothing and throws.
            messageBoxType = MessageBoxTypeEnum.MessageBox;

            // A single id always means OK, whatever its value. An empty array throws
            // IndexOutOfRangeException when buttons[0] is read.
            if (buttons.Length == 1)
            {
                return MessageBoxButtons.OK;
            }

            int firstValue = buttons[0];
            int secondValue = buttons[1];

            if (buttons.Length == 2)
            {
                if (firstValue == Ok && secondValue == Cancel)
                {
                    // Both name checks run, so a dialog with elements named "Open" and "Save" ends
                    // up as SaveFileDialog. Contains is case-sensitive.
                    if (automationElement.Any(x => x.AutomationElement.Current.Name.Contains("Abrir") || x.AutomationElement.Current.Name.Contains("Open")))
                        messageBoxType = MessageBoxTypeEnum.OpenFileDialog;

                    if (automationElement.Any(x => x.AutomationElement.Current.Name.Contains("Salvar") || x.AutomationElement.Current.Name.Contains("Save")))
                        messageBoxType = MessageBoxTypeEnum.SaveFileDialog;

                    return MessageBoxButtons.OKCancel;
                }

                if (firstValue == Retry && secondValue == Cancel)
                    return MessageBoxButtons.RetryCancel;

                if (firstValue == Yes && secondValue == No)
                    return MessageBoxButtons.YesNo;

            }
            else if (buttons.Length == 3)
            {
                int thirdValue = buttons[2];

                if (firstValue == Abort && secondValue == Retry && thirdValue == Ignore)
                    return MessageBoxButtons.AbortRetryIgnore;

                if (firstValue == Yes && secondValue == No && thirdValue == Cancel)
                    return MessageBoxButtons.YesNoCancel;

                // A first id of CreateNewFolder, then OK, then Cancel or 0 is taken as a folder
                // browser, for example (CreateNewFolder, 1, 2).
                if (firstValue == CreateNewFolder && secondValue == Ok && (thirdValue == Cancel || thirdValue == 0))
                {
                    messageBoxType = MessageBoxTypeEnum.FolderBrowserDialog;
                    return MessageBoxButtons.OKCancel;
                }

            }

            // Reached for any other combination of two or three ids, or for more than three ids.
            throw new TargetParameterCountException("Parâmetros nao correspondem ao MessageBoxButtons.");
        }

        /// <summary>
        /// Returns true after the click. It returns false with logMessage set when no button
        /// matches or anything throws, including InvokeAction giving up after its retries. With
        /// exactly one child element, that element is clicked whatever DialogResult asks for.
        /// </summary>
        public static bool ExecuteMessageBox(this DialogBoxData dialogBox, out string logMessage)
        {
            logMessage = string.Empty;

            try
            {
                if (dialogBox.ChildElements.Count == 1)
                {
                    InvokeAction(dialogBox.ChildElements[0]);
                }
                else
                {
                    var button = GetMsgBoxButton(dialogBox);

                    if (button == null)
                    {
                        logMessage = "Botão a ser clicado não foi encontrado";
                        return false;
                    }

                    //se o botão clicado n for o cancel, seta o nome do arquivo para save/open.
                    if (dialogBox.DialogResult != DialogResult.Cancel)
                        SetMsgBoxFileName(dialogBox);

                    //Invoca a ação
                    InvokeAction(button);
                }
            }
            catch (Exception ex)
            {
                logMessage = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// For open and save dialogs only, types the file name into the dialog's first descendant
        /// combo box, one path segment at a time.
        /// </summary>
        private static void SetMsgBoxFileName(DialogBoxData dialogBox)
        {
            switch (dialogBox.MessageBoxType)
            {
                case MessageBoxTypeEnum.MessageBox:
                    break;
                case MessageBoxTypeEnum.FolderBrowserDialog:
                    break;
                case MessageBoxTypeEnum.OpenFileDialog:
                case MessageBoxTypeEnum.SaveFileDialog:
                    var condition = new PropertyCondition(AutomationElement.ControlTypeProperty, ControlType.ComboBox);
                    AutomationElement fileDialog = dialogBox.AutomationElement.FindFirst(TreeScope.Descendants, condition);

                    string[] pathsSplitted;

                    // A UNC path keeps its leading backslashes on the first segment:
                    // "\\srv\share\a.txt" gives "\\srv", "share", "a.txt", while "C:\dir\a.txt"
                    // gives "C:", "dir", "a.txt".
                    if (dialogBox.FileName.StartsWith(@"\\"))
                    {
                        var trimmedPath = dialogBox.FileName.TrimStart('\\', '\\');
                        pathsSplitted = trimmedPath.Split(System.IO.Path.DirectorySeparatorChar);
                        pathsSplitted[0] = @"\\" + pathsSplitted[0];
                    }
                    else
                    {
                        pathsSplitted = dialogBox.FileName.Split(System.IO.Path.DirectorySeparatorChar);
                    }

                    var button = GetMsgBoxButton(dialogBox);

                    // Starts with a 1000 ms pause between folders and 5 retries.
                    NavigateFolders(pathsSplitted, fileDialog, button, 1000, 5);

                    break;
            }
        }

        /// <summary>
        /// Writes each segment through the combo box's ValuePattern. Every segment but the last is
        /// followed by pressing the dialog button and a pause, so the dialog can open that folder.
        /// The last segment is only typed, and ExecuteMessageBox makes the final press.
        /// </summary>
        private static void NavigateFolders(IEnumerable<string> pathSplitted, AutomationElement fileDialog, AlraLioAutomationElement button, int timeToSleep, int tryTimes)
        {
            try
            {
                int pathNum = pathSplitted.Count();


                foreach (string path in pathSplitted)
                {
                    ValuePattern valuePattern = fileDialog.GetCurrentPattern(ValuePattern.Pattern) as ValuePattern;
                    valuePattern.SetValue(path);

                    //acessa a proxima pasta usando o botão Open/Save
                    if (--pathNum > 0)
                    {
                        InvokeAction(button);
                        System.Threading.Thread.Sleep(timeToSleep);
                    }
                }
            }
            catch (Exception)
            {
                // A retry restarts from the first segment, with a wait 1 s longer each time. After
                // the retries are used up, the last failure is passed on to the caller.
                if (tryTimes > 0)
                {
                    tryTimes--;
                    timeToSleep += 1000;
                    // With the starting values the pauses grow from 1000 to 6000 ms over six
                    // attempts in total.
                    NavigateFolders(pathSplitted, fileDialog, button, timeToSleep, tryTimes);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps DialogResult to the first child whose automation id, read as a number, equals the
        /// matching constant. None, any other result, and a result with no such child all give
        /// null. An id that cannot be converted to a number throws.
        /// </summary>
        private static AlraLioAutomationElement GetMsgBoxButton(DialogBoxData dialogBox)
        {
            AlraLioAutomationElement element;
            switch (dialogBox.DialogResult)
            {
                case DialogResult.None:
                    return null;
                case DialogResult.OK:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Ok);
                    break;
                case DialogResult.Cancel:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Cancel);
                    break;
                case DialogResult.Abort:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Abort);
                    break;
                case DialogResult.Retry:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Retry);
                    break;
                case DialogResult.Ignore:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Ignore);
                    break;
                case DialogResult.Yes:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == Yes);
                    break;
                case DialogResult.No:
                    element = dialogBox.ChildElements.FirstOrDefault(x => Convert.ToInt32(x.AutomationId) == No);
                    break;
                default:
                    return null;
            }
            return element;
        }

        private static void InvokeAction(AlraLioAutomationElement automationElement)
        {
            //Invoca a ação (click no botão) 5 vezes, caso a ação de execução (invoke, click) falhe.
            Int32 tryTimes = 5;
            StringBuilder exceptions = new StringBuilder();

            // Attempts run with tryTimes at 5, 4, 3, 2, 1. Odd counts click the element directly,
            // and the even counts 4 and 2 find the button again through TestStack.White.
            while (tryTimes > 0)
            {
                try
                {
                    if (tryTimes % 2 == 0)
                    {
                        // The window is matched by exact title against the element's Parent title.
                        // If none matches, focus is set on the element itself before clicking.
                        var application = TestStack.White.Application.Attach(System.Diagnostics.Process.GetCurrentProcess().Id);
                        var windows = application.GetWindows();
                        var mainWindow = windows.FirstOrDefault(w => w.Title.Equals(automationElement.Parent.Title));

                        if (mainWindow != null)
                        {
                            var button = mainWindow.Get<TestStack.White.UIItems.Button>(TestStack.White.UIItems.Finders.SearchCriteria.ByControlType(ControlType.Button)
                                .AndAutomationId(automationElement.AutomationId));

                            ((TestStack.White.UIItems.UIItem)mainWindow).Focus();
                            ((TestStack.White.UIItems.UIItem)button).Focus();

                            Click(button.AutomationElement);
                        }
                        else
                        {
                            automationElement.AutomationElement.SetFocus();
                            Click(automationElement.AutomationElement);
                        }
                    }
                    else
                    {
                        Click(automationElement.AutomationElement);
                    }
                    // A value of -1 ends the loop and marks success, so the check below does not
                    // throw.
                    tryTimes = -1;
                }
                catch (Exception ex)
                {
                    exceptions.AppendLine(ex.Message);
                    tryTimes--;

                    Thread.Sleep(500);
                }
            }
            // Zero only after all five attempts failed, and the thrown message holds one line per
            // failure.
            if (tryTimes == 0)
                throw new Exception(exceptions.ToString());
        }

        /// <summary>
        /// Invokes the element only if it supports InvokePattern. Otherwise nothing happens and no
        /// exception is raised, so InvokeAction counts the attempt as a success.
        /// </summary>
        public static void Click(AutomationElement automationElement)
        {
            object objPattern;
            bool hasPattern = automationElement.TryGetCurrentPattern(InvokePattern.Pattern, out objPattern);
            if (hasPattern)
                ((InvokePattern)objPattern).Invoke();
        }
    }
}

/*
 * Tracks the forms the running WinForms application has open by polling Application.OpenForms once
 * a second. It keeps a FormManager for each form in AllForms, and the highest FormIndex marks the
 * current form. Each tick adds newly found forms with the next index, renames a new form whose
 * name is already tracked, and drops managers whose forms are gone. Only after leaving the lock
 * does it raise FormOpening and hook the close, dispose, visibility and shown events. The close
 * handler removes a form together with the later modal forms above it. CloseForm and
 * ChangeCurrentForm let callers close a form by name or make it the current one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AlraLio.Core.Common.Exceptions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;
using Timer = System.Timers.Timer;

namespace AlraLio.WinForms.Monitors
{
    public class FormMonitor
    {
        public List<FormManager> AllForms { get; private set; }

        
        /// <summary>
        /// A System.Timers.Timer, so Elapsed runs on thread-pool threads rather than the UI thread.
        /// This is why the list edits in the tick and in the form event handlers take
        /// _allFormsLock.
        /// </summary>
        private readonly Timer _formMonitorTimer;
        private readonly object _allFormsLock = new object();
        private readonly AlraLioPlugins _alraLioPlugin;
        public AlraLioPlugins AlraLioPlugin { get { return _alraLioPlugin; } }
        /// <summary>
        /// The last authenticated principal seen by the close handler or a tick; CloseForm puts it
        /// back on a calling thread that is not authenticated.
        /// </summary>
        private IPrincipal _currentPrincipal;

        public event EventHandler<FormMonitorEventArgs> FormOpening;

        public IPrincipal CurrentPrincipalContext { get { return _currentPrincipal; } }

        protected virtual void OnFormOpening(FormMonitorEventArgs e)
        {
            FormOpening?.Invoke(this, e);
        }

        //Utilizado para gerar a captura de tela do momento da gravação para auxiliar na no desenvolvimento da automação baseado na gravação.
        private void TakePrintScreen(FormMonitorEventArgs e)
        {
            try
            {
                var form = e.FormManager.Form;
                using (var bitmap = new Bitmap(form.Width,form.Height))
                {
                    form.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    bitmap.Save($@"\\screens-host.example\AUTOMACAO\Screens\{form.Name}_{e.FormManager.FormIndex}_{Guid.NewGuid().ToString()}.png");
                }
            }
            catch
            {
            }
        }

        public event EventHandler<FormMonitorEventArgs> FormClosing;
        protected virtual void OnFormClosing(FormMonitorEventArgs e)
        {
            FormClosing?.Invoke(this, e);
        }

        public FormMonitor()
        {
            AllForms = new List<FormManager>();

            _formMonitorTimer = new Timer(1000);
            _formMonitorTimer.Elapsed += timer_Elapsed;

            // Plugins are looked for in the plugin subfolder of the startup folder and must
            // implement IAlraLioControlInfo; nothing is loaded until StartMonitoring.
            _alraLioPlugin = new AlraLioPlugins(Path.Combine(Application.StartupPath, AlraLioPlugins.PluginsDefaultFolder), new[]{typeof(IAlraLioControlInfo)} );
        }

        public void StartMonitoring()
        {
            _formMonitorTimer.Start();
            // LoadPlugins returns at once and scans the folder on a background task.
            AlraLioPlugin.LoadPlugins();
        }

        public void StopMonitoring()
        {
            _formMonitorTimer.Stop();
        }

        public bool CloseForm(string formName, out string messageError)
        {
            if (!Thread.CurrentPrincipal.Identity.IsAuthenticated && _currentPrincipal != null)
                Thread.CurrentPrincipal = _currentPrincipal;

            //Forcei manualmente o update do formulario
            if (Control.CheckForIllegalCrossThreadCalls)
                Control.CheckForIllegalCrossThreadCalls = false;

            messageError = string.Empty;

            if (!AllForms.Any())
            {
                messageError = "Não há nenhum form na lista de forms abertos para ser alterado.";
                return false;
            }

            FormManager formManagerToClose;
            // When this is the only tracked form, the close is deferred by 5 seconds and the form
            // stays tracked until the Closed event removes it.
            if (AllForms.Count == 1 && (formManagerToClose = AllForms.FirstOrDefault(f => f.FormName.Equals(formName))) != null)
            {
                // CloseAsync is not awaited, so true is returned before the form has closed, and
                // the manager stays in AllForms until the Closed handler removes it.
                CloseAsync(formManagerToClose.Form);
                formManagerToClose.IsFormClosing = true;
            }
            else
            {
                try
                {
                    // GetForm takes the last manager with this name and throws NotFoundException
                    // when there is none, which becomes the false result below.
                    formManagerToClose = GetForm(formName);


                    // Close and then Dispose are queued through the SafeInvokeAsync extension.
                    // Removal from AllForms happens in openForm_Closed, which
                    // WaitFormCompletelyClose polls for.
                    formManagerToClose.Form.SafeInvokeAsync(form =>
                        {
                            form.Close();
                            form.Dispose();
                        });

                    WaitFormCompletelyClose(formName);
                }
                catch (NotFoundException ex)
                {
                    messageError = ex.Message;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fire-and-forget: the 5-second pause runs inside the delegate handed to SafeInvokeAsync,
        /// before Close and Dispose.
        /// </summary>
        private async void CloseAsync(Form form)
        {
            await Task.Run(() => form.SafeInvokeAsync(f =>
            {
                Thread.Sleep(5000);
                f.Close();
                f.Dispose();
            }));
        }

        /// <summary>
        /// Polls once a second for at most 10 seconds until no manager with the name remains, then
        /// returns either way. ToArray copies the list on each pass because another thread may
        /// change AllForms meanwhile.
        /// </summary>
        private void WaitFormCompletelyClose(string formName)
        {
            var cont = 10;
            while (AllForms.ToArray().Any(f => f.FormName.Equals(formName)) && cont > 0)
            {
                cont--;
                Thread.Sleep(1000);
            }
        
        }

        public bool ChangeCurrentForm(string formName, out string messageError)
        {
            messageError = string.Empty;

            if (!AllForms.Any())
            {
                messageError = "Não há nenhum form na lista de forms abertos para ser alterado.";
                return false;
            }

            if (GetLast().FormName.Equals(formName))
                return true;

            if (AllForms.Any(f => f.FormName.Equals(formName)))
            {
                var maxIndex = AllForms.Max(f => f.FormIndex) + 1;
                // Only this form is renumbered; the others keep their indexes. For example, with
                // indexes 1, 2 and 3 and the target at 1, the target gets 4 and GetLast now
                // returns it. If several managers share the name, the first in list order is
                // moved.
                var targetForm = AllForms.First(x => x.FormName.Equals(formName));              
                targetForm.FormIndex = maxIndex;
                return true;
            }
            else
            {
                messageError = $"Não há nenhum form com o nome {formName} na lista de forms abertos.";

                return false;
            }
        }

        public FormManager GetForm(string formName)
        {
            // Searches from the end, so the most recently added match wins.
            var target = AllForms.LastOrDefault(f => f.FormName.Equals(formName));
            if (target == null)
                throw new NotFoundException($"Form {formName} não encontrado.");

            return target;
        }

        /// <summary>
        /// Recupera o formulario mais recente da lista
        /// </summary>
        public FormManager GetLast()
        {
            if (!AllForms.Any())
                return null;

            // The highest index wins, so a form raised by ChangeCurrentForm counts as the latest
            // even if it opened first.
            var maxIndex = AllForms.Max(f => f.FormIndex);
            return AllForms.FirstOrDefault(f => f.FormIndex == maxIndex);
        }


        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The timer is stopped for the whole tick and restarted in finally, so slow ticks
                // do not pile up and a failed tick still leaves polling running.
                _formMonitorTimer.Stop();

                // The saved principal is replaced only when one already exists and this thread
                // carries a different authenticated user. The first save happens in
                // openForm_Closed.
                if (Thread.CurrentPrincipal.Identity.IsAuthenticated && _currentPrincipal != null
                    && !Thread.CurrentPrincipal.Identity.Name.Equals(_currentPrincipal.Identity.Name))
                    _currentPrincipal = Thread.CurrentPrincipal;

                // Copied into a list so the loops below do not enumerate Application.OpenForms
                // itself.
                IEnumerable<Form> openForms = GetOpenedForms();
                var addedManagers = new List<FormManager>();

                lock (_allFormsLock)
                {
                foreach (var openForm in openForms)
                {
                    string formName = openForm.Name;
                    // A form counts as tracked only if a manager has both its name and this same
                    // instance. A new instance that reuses a tracked name is renamed with a
                    // counter taken from earlier renames. For example, with Customer and
                    // CustomerAutFakeName_0 tracked, another Customer becomes
                    // CustomerAutFakeName_1.
                    if (!AllForms.Any(f => f.FormName.Equals(formName) && ReferenceEquals(f.Form, openForm)))
                    {
                        //O que conta é o Form pq ele que gera a issue na automacao,
                        //Quando houver dois forms com mesmo nome
                        if (AllForms.Any(f => f.FormName.Equals(formName)))
                        {
                            int countNameRepetitions = AllForms.Count(f => f.FormName.StartsWith($"{formName}AutFakeName_"));
                            openForm.Name = $"{formName}AutFakeName_{countNameRepetitions}";
                        }

                        //Cria o manager para controlar um form. Esta classe controla o eventhandler
                        FormManager manager = new FormManager
                        {
                            Form = openForm,
                            FormIndex = !AllForms.Any() ? 1 : (AllForms.Max(x => x.FormIndex) + 1),
                            WinFormControlBase = openForm.ConvertControlToAutomationControl(),
                            IsFullyLoaded = openForm.Visible
                        };

                        // The index is 1 on an empty list and the current maximum plus one
                        // otherwise, so a newly found form becomes current. IsFullyLoaded starts
                        // from the form's visibility and is later updated by the Shown and
                        // VisibleChanged handlers.
                        AllForms.Add(manager);
                        addedManagers.Add(manager);
                    }
                }


                //Remover os forms para nao ter problemas de recorrencia dentro do sistema
                IEnumerable<Form> toRemove = AllForms.Select(x => x.Form).Except(openForms);
                // Managers whose forms no longer appear in OpenForms are dropped here without
                // FormClosing being raised.
                AllForms.RemoveAll(f => toRemove.Any(r => ReferenceEquals(r, f.Form)));
                }

                // The events are raised and the handlers attached outside the lock, so subscriber
                // code never runs while _allFormsLock is held.
                foreach (var manager in addedManagers)
                {
                    var openForm = manager.Form;

                    //Serão inscritos todos os forms do sistema que está sendo automado
                    OnFormOpening(new FormMonitorEventArgs(manager));

                    openForm.Closed += openForm_Closed;
                    // Disposed goes to the same handler. After Closed has removed the form, that
                    // second call finds no manager by the name and returns.
                    openForm.Disposed += openForm_Closed;
                    openForm.VisibleChanged += OpenForm_VisibleChanged;
                    openForm.Shown += OpenForm_Shown;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _formMonitorTimer.Start();
            }
        }


        /// <summary>
        /// Reads by index inside a try, so an entry that fails to read is skipped instead of ending
        /// the scan.
        /// </summary>
        private IEnumerable<Form> GetOpenedForms()
        {
            int index = 0;
            var items = new List<Form>();

            while (index < Application.OpenForms.Count)
            {
                try
                {
                    items.Add( Application.OpenForms[index]);
                }
                catch(Exception ex)
                {

                }finally
                {
                    index++;
                }
            }

            return items;
        }

        private void OpenForm_VisibleChanged(object sender, EventArgs e)
        {
            var form = (Form)sender;
            UpdateFormStatus(form, form.Visible);
        }

        private void OpenForm_Shown(object sender, EventArgs e)
        {
            var form = (Form)sender;
            UpdateFormStatus(form, true);
        }

        private void UpdateFormStatus(Form form, bool isFullyLoaded)
        {
            lock (_allFormsLock)
            {
            // Matched by name, not by instance. A form that is not tracked yet is ignored, and the
            // tick that first finds it takes its visibility directly.
            var formToUpdate = AllForms.FirstOrDefault(x => x.FormName.Equals(form.Name));
            if (formToUpdate != null)
                formToUpdate.IsFullyLoaded = isFullyLoaded;
            }
        }

        private void openForm_Closed(object sender, EventArgs e)
        {
            try
            {
                if (Thread.CurrentPrincipal.Identity.IsAuthenticated)
                    _currentPrincipal = Thread.CurrentPrincipal;

                // The timer is stopped while the list changes and restarted in finally, even on
                // the early return for an untracked form.
                _formMonitorTimer.Stop();
                var formName = ((Form)sender).Name;

                FormManager formToRemove;
                FormManager[] formsToRemove;
                lock (_allFormsLock)
                {
                formToRemove = AllForms.FirstOrDefault(f => f.FormName.Equals(formName));
                if (formToRemove == null)
                    return;

                formToRemove.IsFormClosing = true;

                // Modal forms with a higher index leave together with the closing form. For
                // example, take A at index 1, modal B at 2 and modeless C at 3. Closing A removes
                // B and A, leaves C, and raises FormClosing for B and then for A.
                formsToRemove = AllForms.Where(f => f.FormIndex > formToRemove.FormIndex && f.Form.Modal).ToArray();
                foreach (var formManager in formsToRemove)
                {
                    formManager.IsFormClosing = true;

                    AllForms.Remove(formManager);
                }

                AllForms.Remove(formToRemove);
                }

                // Raised after the lock is released, for the dependent modal forms first and the
                // closed form last.
                foreach (var formManager in formsToRemove)
                    OnFormClosing(new FormMonitorEventArgs(formManager));
                OnFormClosing(new FormMonitorEventArgs(formToRemove));
            }
            catch (Exception)
            {
            }
            finally
            {
                _formMonitorTimer.Start();
            }
        }
    }

    public class FormMonitorEventArgs : EventArgs
    {
        public FormMonitorEventArgs(FormManager formManager)
        {
            FormManager = formManager;
        }

        public FormManager FormManager { get; set; }
    }
}

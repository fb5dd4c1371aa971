/*
 * Holds one tracked form with its ordering index and status flags; setting Form snapshots its Name
 * into FormName, so a null form throws and later renames go unseen.
 */
using AlraLio.Common.Contracts;
using System.Windows.Forms;

namespace AlraLio.WinForms.Monitors
{
    //Precisa ser publico para ser glosbal nos eventos
    public class FormManager
    {
        private Form _form;
        public Form Form
        {
            get { return _form; }
            set
            {
                _form = value;
                FormName = value.Name;
            }
        }

        public string FormName { get; private set; }
        public int FormIndex { get; set; }
        public WinFormControlBaseData WinFormControlBase { get; set; }
        public bool IsFormClosing { get; set; }
        public bool IsFullyLoaded { get; set; } = false;
    }
}

/*
 * Implements the WinForm callback with methods that do nothing, so form, dialog and exit
 * notifications can be raised when no client callback channel exists.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Managers
{
    public class NullCallback : IWinFormManagerCallback
    {
        public void ApplicationExiting()
        {
        }

        public void DialogOpening(DialogBoxData dialogBoxData)
        {
        }

        public void FormClosing(WinFormControlBaseData winFormControlBase)
        {
        }

        public void FormOpening(WinFormControlBaseData winFormControlBase)
        {
        }
    }
}

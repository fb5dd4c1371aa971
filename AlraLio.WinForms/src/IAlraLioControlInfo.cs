using System.Windows.Forms;
using AlraLio.Common.Contracts;

namespace AlraLio.WinForms
{
    /// <summary>
    /// Interface para a técnica de PreenchimentoVarredura em Controles WindowsForms
    /// </summary>
    public interface IAlraLioControlInfo
    {
        /// <summary>
        /// Fills the automation data from a live control during the scan.
        /// </summary>
        void FillControl(Control control, WinFormControlBaseData controlParent);
    }
}

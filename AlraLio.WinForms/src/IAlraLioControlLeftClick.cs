using System.Windows.Forms;
using AlraLio.Common.Contracts;

namespace AlraLio.WinForms
{
    /// <summary>
    /// Interface para implementação do Clique em Controles WindowsForms
    /// </summary>
    public interface IAlraLioControlLeftClick
    {
        /// <summary>
        /// The overload with a parent resolves the target from the automation data first.
        /// </summary>
        WinFormActionResultBaseData LeftClick(Control controlParent,
            WinFormControlBaseData winFormControlBase);

        WinFormActionResultBaseData LeftClick(Control control);
    }
}

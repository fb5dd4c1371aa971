using System.Windows.Forms;
using AlraLio.Common.Contracts;

namespace AlraLio.WinForms
{
    /// <summary>
    /// Interface para implementação do Clique em Controles WindowsForms
    /// </summary>
    public interface IAlraLioControlDoubleLeftClick
    {
        /// <summary>
        /// The overload with a parent locates the target from the automation data; the other acts
        /// on a control already found.
        /// </summary>
        WinFormActionResultBaseData DoubleLeftClick(Control controlParent,
            WinFormControlBaseData winFormControlBase);

        WinFormActionResultBaseData DoubleLeftClick(Control control);
    }
}

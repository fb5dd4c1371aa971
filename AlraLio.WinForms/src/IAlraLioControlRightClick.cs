using System.Windows.Forms;
using AlraLio.Common.Contracts;

namespace AlraLio.WinForms
{
    /// <summary>
    /// Interface para implementação do Clique em Controles WindowsForms
    /// </summary>
    public interface IAlraLioControlRightClick
    {
        /// <summary>
        /// Only a direct-control overload exists for right click.
        /// </summary>
        WinFormActionResultBaseData RightClick(Control control);
    }
}

using System.Windows.Forms;
using AlraLio.Common.Contracts;

namespace AlraLio.WinForms
{
    /// <summary>
    /// Interface para implementação da ação Digitar
    /// </summary>
    public interface IAlraLioControlTypeText
    {
        WinFormActionResultBaseData TypeText(Control control, string text);
        /// <summary>
        /// TypeTextAction passes the form as the control when the target was not found directly.
        /// </summary>
        WinFormActionResultBaseData TypeText(WinFormControlBaseData winFormControlBase, Control control, string text);
    }
}

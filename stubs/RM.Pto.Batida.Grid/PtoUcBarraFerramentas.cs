// Stand-in for the vendor's RM.Pto.Batida.Grid.PtoUcBarraFerramentas (not served here): the time
// clock grid's toolbar, a user control keeping its DevExpress bar in a private field as designer
// code does: an "Incluir" button and an "Arquivo" menu whose "Salvar Como" entry has no name.
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace RM.Pto.Batida.Grid
{
    public class PtoUcBarraFerramentas : UserControl
    {
        private readonly Bar barFerramentas = new Bar { BarName = "Ferramentas" };

        /// <summary>The "Incluir" button, for the form holding the toolbar to handle its click.</summary>
        public BarButtonItem BtnIncluir { get; } = new BarButtonItem { Name = "btnIncluir", Caption = "Incluir" };

        public PtoUcBarraFerramentas()
        {
            barFerramentas.ItemLinks.Add(BtnIncluir);
            var mnuArquivo = new BarSubItem { Name = "mnuArquivo", Caption = "Arquivo" };
            mnuArquivo.ItemLinks.Add(new BarButtonItem { Caption = "Salvar Como" });
            barFerramentas.ItemLinks.Add(mnuArquivo);
        }
    }
}

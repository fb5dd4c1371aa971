// Controls of the application under test, in the namespaces its modules use, built on the
// vendor library stand-ins as the application's own controls are.
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using RM.Lib.WinForms;

namespace RM.Glb.Lib.WinForms
{
    public class GlbRibbonControl : RibbonControl
    {
        private readonly RibbonPage pageCadastros = new RibbonPage { Name = "pageCadastros", Text = "Cadastros" };

        public GlbRibbonControl()
        {
            Name = "rbnGlb";
            var grpPessoas = new RibbonPageGroup { Name = "grpPessoas", Text = "Pessoas" };
            grpPessoas.ItemLinks.Add(new BarButtonItem { Name = "btnClientes", Caption = "Clientes" });
            var mnuRelatorios = new BarSubItem { Name = "mnuRelatorios", Caption = "Relatórios" };
            mnuRelatorios.ItemLinks.Add(new BarButtonItem { Name = "btnFichas", Caption = "Fichas" });
            grpPessoas.ItemLinks.Add(mnuRelatorios);
            pageCadastros.Groups.Add(grpPessoas);
            Pages.Add(pageCadastros);
        }
    }
}

namespace RM.Rhu.Lib.WinForms
{
    public class RhuComboBoxListaPaises : RMSComboBox
    {
    }
}

namespace RM.Ctb.Lib.WinForms
{
    public class CtbLocalBuscaControl : RMSCheckedListBox
    {
    }
}

namespace AlraLio.ControlsPlugins.Tests
{
    /// <summary>A form holding its ribbon in a private field, as designer code does.</summary>
    public class RibbonForm : Form
    {
        private readonly RibbonControl ribbon = new RibbonControl { Name = "ribbon" };

        public RibbonForm()
        {
            Name = "frmRibbon";
            Controls.Add(ribbon);
        }

        public RibbonControl Ribbon => ribbon;
    }
}

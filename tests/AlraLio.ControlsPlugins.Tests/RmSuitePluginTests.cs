/*
 * Checks the plug-ins for the application's own control types through the Runtime helper. FormWith
 * places controls on a form, Read turns a control into its tree of automation data, and Click and
 * TypeText act on the form through that data and return the action result. Each test builds a
 * control, reads its tree, checks names, parents and types, then acts through the runtime. Finally
 * it checks the real control's state, such as a selected index, a check or a cell value, to prove
 * the action reached it.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using AlraLio.Common.Contracts;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RM.Ctb.Lib.WinForms;
using RM.Glb.Lib.WinForms;
using RM.Lib.WinForms;
using RM.Lib.WinForms.RMSXtraGrid;
using RM.Pto.Batida.Grid;
using RM.Rhu.Lib.WinForms;
using Xunit;

namespace AlraLio.ControlsPlugins.Tests
{
    /// <summary>The plug-ins for the application's own controls: Glb, Pto, Rhu, Ctb and RM.</summary>
    public class RmSuitePluginTests
    {
        [Fact]
        public void Glb_fills_the_ribbon_pages_of_its_fields_and_a_click_on_the_ribbon_is_no_action()
        {
            var ribbon = new GlbRibbonControl();
            var form = Runtime.FormWith(ribbon);

            // Single fails unless the page holds exactly one group, which is checked further down.
            var group = Runtime.Read(ribbon).AutomationControls.Single(c => c.Name == "pageCadastros").AutomationControls.Single();

            Assert.Equal(("grpPessoas", "pageCadastros"), (group.Name, group.Parent));
            Assert.Equal(new[] { "btnClientes", "mnuRelatorios" }, group.AutomationControls.Select(c => c.Name));
            // The submenu's only child must be named and must name the submenu as its parent, so
            // the tree nests two levels below the group.
            Assert.Equal(("btnFichas", "mnuRelatorios"), (group.AutomationControls[1].AutomationControls.Single().Name, group.AutomationControls[1].AutomationControls.Single().Parent));
            // The target data carries only the form's name and the ribbon's name. Clicking the
            // ribbon itself answers ActionNotFound without setting IsError.
            var click = Runtime.Click(form, new WinFormControlBaseData(form.Name) { Name = ribbon.Name });
            Assert.Equal((WinFormActionResultEnum.ActionNotFound, false), (click.WinFormActionResult, click.IsError));
        }

        [Fact]
        public void Pto_fills_the_toolbar_links_naming_unnamed_entries_and_a_link_is_clicked_through_the_runtime()
        {
            var toolbar = new PtoUcBarraFerramentas { Name = "ucBarra" };
            var form = Runtime.FormWith(toolbar);

            // The toolbar's links are read in the order they appear on the bar.
            var links = Runtime.Read(toolbar).AutomationControls;

            Assert.Equal(new[] { "btnIncluir", "mnuArquivo" }, links.Select(l => l.Name));
            var salvarComo = links[1].AutomationControls.Single();
            // The entry has no name of its own, so it gets one made of the parent menu's name, an
            // underscore and a suffix, and IsFakeName marks it as made up.
            Assert.Equal(("mnuArquivo_SalvarComo", "mnuArquivo", true), (salvarComo.Name, salvarComo.Parent, salvarComo.IsFakeName));
            // The bar is a private field reached through reflection. This lets the test hook
            // ItemClick on the first link and count the clicks the runtime raises: exactly one.
            var bar = (Bar)typeof(PtoUcBarraFerramentas).GetField("barFerramentas", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(toolbar);
            var clicks = 0;
            bar.ItemLinks[0].Item.ItemClick += (s, e) => clicks++;
            Assert.Equal((WinFormActionResultEnum.SuccessLeftClick, 1), (Runtime.Click(form, links[0]).WinFormActionResult, clicks));
        }

        [Fact]
        public void Rhu_fills_the_combo_entries_and_one_is_selected_through_the_runtime()
        {
            var combo = new RhuComboBoxListaPaises { Name = "cboPais" };
            combo.Items.AddRange(new object[] { "Brasil", "Portugal" });
            var form = Runtime.FormWith(combo);

            // OfType keeps only the combo entries and drops any other automation data under the
            // combo.
            var items = Runtime.Read(combo).AutomationControls.OfType<ComboBoxItemData>().ToList();

            Assert.Equal(new[] { "Brasil", "Portugal" }, items.Select(i => i.Name));
            // Type names the plug-in's item type and not the string class. Index is the entry's
            // position, which is 1 for the second entry.
            Assert.Equal(("RM.Rhu.Lib.WinForms.RhuAutComboBoxItem", 1), (items[1].Type, items[1].Index));
            // Clicking the entry at index 1 must select it, so SelectedIndex becomes 1.
            Assert.Equal((WinFormActionResultEnum.SuccessLeftClick, 1), (Runtime.Click(form, items[1]).WinFormActionResult, combo.SelectedIndex));
        }

        [Fact]
        public void Ctb_fills_the_account_list_and_an_item_click_flips_its_recorded_check()
        {
            var accounts = new CtbLocalBuscaControl { Name = "lstContas" };
            accounts.Items.AddRange(new object[] { "1.01 Caixa", "1.02 Bancos" });
            var form = Runtime.FormWith(accounts);

            var items = Runtime.Read(accounts).AutomationControls.OfType<ListBoxItemData>().ToList();

            // Items are named by a fixed prefix plus their index, not by their text.
            Assert.Equal(new[] { "CtbCheckedListBoxItem0", "CtbCheckedListBoxItem1" }, items.Select(i => i.Name));
            Assert.Equal((WinFormActionResultEnum.SuccessLeftClick, true), (Runtime.Click(form, items[1]).WinFormActionResult, accounts.GetItemChecked(1)));
            // The new state is the inverse of the state recorded, not of the current one.
            Runtime.Click(form, items[1]);
            // items[1] still records the unchecked state read at the start, so this second click
            // sets the check to true again instead of clearing it.
            Assert.True(accounts.GetItemChecked(1));
        }

        [Fact]
        public void RM_fills_its_grid_cells_types_into_a_cell_and_toggles_a_check_button_through_the_runtime()
        {
            var table = new DataTable();
            table.Columns.Add("Codigo");
            table.Columns.Add("Nome");
            table.Rows.Add("01", "Ana");
            table.Rows.Add("02", "Bia");
            // GridView reads its DataTable from DataSource each time it is asked, so setting the
            // data before adding the columns is fine.
            var grid = new RMSXtraGrid { Name = "gridFuncionarios", DataSource = table };
            var view = (GridView)grid.MainView;
            // Only the first column has a Caption. The second falls back to its FieldName through
            // GetTextCaption.
            view.Columns.Add(new GridColumn { Name = "colCodigo", FieldName = "Codigo", Caption = "Código" });
            view.Columns.Add(new GridColumn { Name = "colNome", FieldName = "Nome" });
            var checkButton = new RMSCheckButton { Name = "btnAtivo" };
            var form = Runtime.FormWith(grid, checkButton);

            var cells = Runtime.Read(grid).AutomationControls.OfType<TableControlData>().Single().ControlTableCells;

            // Cells come column by column: both Codigo values first, then both Nome values. So
            // cells[3] is row 1 of the Nome column.
            Assert.Equal(new[] { "01", "02", "Ana", "Bia" }, cells.Select(c => c.Value));
            // The header text of the Nome column is its FieldName because that column has no
            // caption.
            Assert.Equal(("Nome", "RM.Lib.WinForms.RMSXtraGrid.RMSXtraGrid.RMSXtraGridCell"), (cells[3].TableHeaderControl.Text, cells[3].Type));
            Assert.Equal(WinFormActionResultEnum.SuccessSetText, Runtime.TypeText(form, cells[3], "Beatriz").WinFormActionResult);
            // Typed text is written through the view into the bound DataTable row, not only shown
            // in the grid.
            Assert.Equal("Beatriz", table.Rows[1]["Nome"]);
            // The check button is read on its own, outside the grid, and a click must set Checked.
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, Runtime.Click(form, Runtime.Read(checkButton)).WinFormActionResult);
            Assert.True(checkButton.Checked);
        }

        [Fact]
        public void RM_radio_click_checks_the_button_and_a_click_on_the_checked_one_leaves_it_checked()
        {
            var feminino = new RMSRadioButton { Name = "rbFeminino" };
            var masculino = new RMSRadioButton { Name = "rbMasculino" };
            var group = new RMSRadioGroup { Name = "grpSexo" };
            group.Controls.AddRange(new System.Windows.Forms.Control[] { feminino, masculino });
            var form = Runtime.FormWith(group);

            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, Runtime.Click(form, Runtime.Read(feminino)).WinFormActionResult);
            Assert.True(feminino.Checked);
            // A second click on the radio button that is already checked must not toggle it off.
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, Runtime.Click(form, Runtime.Read(feminino)).WinFormActionResult);
            Assert.True(feminino.Checked);
        }
    }
}

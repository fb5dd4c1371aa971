/*
 * Checks the plug-in for ribbon, grid, tree list and navigation bar controls. Runtime.Read turns
 * each control into automation records, and Runtime.Click replays clicks on the form that holds
 * it. Each test builds its control in code and reads it. It asserts on recorded names, parents,
 * types and row numbers, then clicks a record and checks the event raised, the focus moved or the
 * error returned.
 */
using System.Data;
using System.Linq;
using AlraLio.Common.Contracts;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Xunit;

namespace AlraLio.ControlsPlugins.Tests
{
    /// <summary>The DevExpress plug-in, with the shared grid and tree helpers of CommonControls.</summary>
    public class DevExpressPluginTests
    {
        [Fact]
        public void Ribbon_is_filled_toolbar_pages_and_menu_and_an_item_in_a_button_drop_down_is_clicked()
        {
            var form = new RibbonForm();
            var ribbon = form.Ribbon;
            ribbon.QuickToolbarItemLinks.Add(new BarButtonItem { Name = "qatSalvar", Caption = "Salvar" });
            var exportar = new BarButtonItem { Name = "btnExportar", Caption = "Exportar", DropDownControl = new PopupMenu() };
            var pdf = new BarButtonItem { Name = "btnPdf", Caption = "PDF" };
            ((PopupMenu)exportar.DropDownControl).ItemLinks.Add(pdf);
            var group = new RibbonPageGroup { Name = "grpArquivo", Text = "Arquivo" };
            group.ItemLinks.Add(exportar);
            var page = new RibbonPage { Name = "pageInicio", Text = "Início" };
            page.Groups.Add(group);
            ribbon.Pages.Add(page);
            var menu = new ApplicationMenu { Name = "appMenu", MenuCaption = "Menu" };
            menu.ItemLinks.Add(new BarButtonItem { Caption = "Sair do Sistema" });
            ribbon.ApplicationButtonDropDownControl = menu;

            var filled = Runtime.Read(ribbon).AutomationControls;

            Assert.Equal(new[] { "qatSalvar", "pageInicio", "appMenu" }, filled.Select(c => c.Name));
            var pdfData = Runtime.All(filled[1]).Single(c => c.Name == "btnPdf");
            Assert.Equal(("btnExportar", "DevExpress.XtraBars.BarButtonItemLink"), (pdfData.Parent, pdfData.Type));
            Assert.Equal("SairdoSistema", filled[2].AutomationControls.Single().Name);
            var clicks = 0;
            pdf.ItemClick += (s, e) => clicks++;
            // Clicking the nested record must succeed and raise the item's ItemClick exactly once.
            Assert.Equal((WinFormActionResultEnum.SuccessLeftClick, 1), (Runtime.Click(form, pdfData).WinFormActionResult, clicks));
        }

        [Fact]
        public void Grid_cells_are_filled_by_visible_column_and_a_cell_click_focuses_that_cell()
        {
            var table = new DataTable();
            table.Columns.Add("Codigo");
            table.Columns.Add("Oculta");
            table.Columns.Add("Nome");
            table.Rows.Add("01", "x", "Ana");
            table.Rows.Add("02", "y", "Bia");
            var grid = new GridControl { Name = "gridClientes", DataSource = table };
            var view = (GridView)grid.MainView;
            view.Columns.Add(new GridColumn { Name = "colCodigo", FieldName = "Codigo" });
            view.Columns.Add(new GridColumn { Name = "colOculta", FieldName = "Oculta", Visible = false });
            view.Columns.Add(new GridColumn { Name = "colNome", FieldName = "Nome", Caption = "Nome" });
            var form = Runtime.FormWith(grid);
            // Reading Handle creates the grid's window handle before the read.
            var handle = grid.Handle;

            var table0 = Runtime.Read(grid).AutomationControls.OfType<TableControlData>().Single();

            Assert.Equal(new[] { (0, "Codigo"), (2, "Nome") }, table0.TableHeaderControls.Select(h => (h.Index, h.HeaderText)));
            var bia = table0.ControlTableCells.Single(c => c.Value == "Bia");
            Assert.Equal(("cell1x2:Bia", 1, "DevExpress.XtraGrid.GridControl.GridControlCell"), (bia.Name, bia.RowNumber, bia.Type));
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, Runtime.Click(form, bia).WinFormActionResult);
            // The click must move focus to row 1 and the colNome column.
            Assert.Equal((1, "colNome"), (view.FocusedRowHandle, view.FocusedColumn.Name));
        }

        [Fact]
        public void Tree_rows_are_numbered_in_id_pre_order_and_select_and_double_click_find_the_node_again()
        {
            var tree = new TreeList { Name = "treeContas" };
            tree.Columns.Add(new TreeListColumn { Name = "colConta", Caption = "Conta" });
            var ativo = tree.AppendNode(new object[] { "Ativo" }, null);
            var passivo = tree.AppendNode(new object[] { "Passivo" }, null);
            tree.AppendNode(new object[] { "Caixa" }, ativo);
            tree.AppendNode(new object[] { "Bancos" }, ativo);
            var doubleClicks = 0;
            tree.DoubleClick += (s, e) => doubleClicks++;
            var form = Runtime.FormWith(tree);

            var cells = Runtime.Read(tree).AutomationControls.OfType<TableControlData>().Single().ControlTableCells;

            Assert.Equal(new[] { (0, "Ativo"), (1, "Caixa"), (2, "Bancos"), (3, "Passivo") }, cells.Select(c => (c.RowNumber, c.Text)));
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, Runtime.Click(form, cells[0]).WinFormActionResult);
            // Clicking a node must select and expand it and check all of its child nodes.
            Assert.True(ativo.Selected && ativo.Expanded && ativo.Nodes.All(n => n.Checked));
            Assert.Equal(WinFormActionResultEnum.SuccessDoubleLeftClick, Runtime.Click(form, cells[3], WinFormActionEnum.DoubleLeftClick).WinFormActionResult);
            // The double click must focus Passivo and raise the tree's DoubleClick once.
            Assert.Equal((passivo, 1), (tree.FocusedNode, doubleClicks));
            // No node has row 9, so a record pointing at it comes back as ErrorControlNotFound.
            Assert.Equal(WinFormActionResultEnum.ErrorControlNotFound, Runtime.Click(form, new TableCellControlData(form.Name) { Name = "9", Type = cells[0].Type, Parent = tree.Name, RowNumber = 9 }).WinFormActionResult);
        }

        [Fact]
        public void NavBar_links_without_names_get_group_counter_names_that_the_click_finds_again()
        {
            var navBar = new NavBarControl { Name = "navMenu" };
            var group = new NavBarGroup { Name = "grpCadastros", Caption = "Cadastros", Expanded = true };
            group.ItemLinks.Add(new NavBarItem { Name = "navClientes", Caption = "Clientes" });
            var produtos = new NavBarItem { Caption = "Produtos" };
            group.ItemLinks.Add(produtos);
            navBar.Groups.Add(group);
            var form = Runtime.FormWith(navBar);
            var clicks = 0;
            produtos.LinkClicked += (s, e) => clicks++;

            var links = Runtime.Read(navBar).AutomationControls.Single().AutomationControls;

            Assert.Equal(new[] { ("navClientes", false), ("grpCadastros_0", true) }, links.Select(l => (l.Name, l.IsFakeName)));
            // Clicking the record with that made-up name must find Produtos again and raise
            // LinkClicked exactly once.
            Assert.Equal((WinFormActionResultEnum.SuccessLeftClick, 1), (Runtime.Click(form, links[1]).WinFormActionResult, clicks));
        }
    }
}

// Stand-in for the vendor application's forms built on third-party control suites: a DevExpress
// ribbon and grid, the vendor's own grid, an Infragistics grid, a DlhSoft task grid and an
// ICSharpCode text area, each read and driven by its control plug-in.
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DlhSoft.ProjectDataControlLibrary;
using ICSharpCode.TextEditor;
using Infragistics.Win.UltraWinGrid;
using RM.Lib.WinForms.RMSXtraGrid;

namespace RM.App
{
    public class SuitesForm : Form
    {
        // A field, as the designer keeps it: DevXControlsPlugin finds a form's ribbon among its fields.
        private readonly RibbonControl rbnPrincipal;

        public SuitesForm()
        {
            Name = "SuitesForm";
            Text = "Controles";
            Width = 640;
            Height = 630;

            rbnPrincipal = new RibbonControl { Name = "rbnPrincipal", Height = 60 };
            var grpArquivo = new RibbonPageGroup { Name = "grpArquivo", Text = "Arquivo" };
            var btnNovo = new BarButtonItem { Name = "btnNovo", Caption = "Novo" };
            grpArquivo.ItemLinks.Add(btnNovo);
            var pageInicio = new RibbonPage { Name = "pageInicio", Text = "Início" };
            pageInicio.Groups.Add(grpArquivo);
            rbnPrincipal.Pages.Add(pageInicio);

            var gridProdutos = Grid(new GridControl { Name = "gridProdutos", Top = 90 }, "Produto", "Parafuso", "Porca");
            var gridFuncionarios = Grid(new RMSXtraGrid { Name = "gridFuncionarios", Top = 190 }, "Nome", "Ana", "Bia");

            var colPedido = new UltraGridColumn("Pedido", 0);
            var gridPedidos = new UltraGrid { Name = "gridPedidos", Top = 290, Width = 600, Height = 90 };
            gridPedidos.Rows.Add(new UltraGridRow(new UltraGridCell(colPedido, "P-100")));
            gridPedidos.Rows.Add(new UltraGridRow(new UltraGridCell(colPedido, "P-200")));

            var gridTarefas = new TasksTreeGrid { Name = "gridTarefas", Top = 390, Width = 600, Height = 90, AllowUserToAddRows = false };
            gridTarefas.Columns.Add("Tarefa", "Tarefa");
            gridTarefas.Rows.Add("Projeto");
            gridTarefas.Rows.Add("Entrega");

            var txtScript = new TextArea { Name = "txtScript", Top = 490, Width = 600, Height = 60, Text = "mundo" };

            // What the ribbon's Novo and a double-clicked order did: Novo names the focused product.
            var lblAcao = new Label { Name = "lblAcao", Top = 550, Width = 600 };
            var viewProdutos = (GridView)gridProdutos.MainView;
            btnNovo.ItemClick += (s, e) => lblAcao.Text = "Novo " + viewProdutos.GetRowCellValue(viewProdutos.FocusedRowHandle, viewProdutos.Columns[1]);
            gridPedidos.DoubleClickRow += (s, e) => lblAcao.Text = "Pedido " + e.Row.Cells[0].Text;

            Controls.AddRange(new Control[] { rbnPrincipal, gridProdutos, gridFuncionarios, gridPedidos, gridTarefas, txtScript, lblAcao });
        }

        /// <summary>A grid over a table of a code column and one named column holding the given values.</summary>
        private static GridControl Grid(GridControl grid, string column, params string[] values)
        {
            var table = new DataTable();
            table.Columns.Add("Codigo");
            table.Columns.Add(column);
            for (var i = 0; i < values.Length; i++)
                table.Rows.Add((i + 1).ToString("00"), values[i]);
            grid.DataSource = table;
            grid.Width = 600;
            grid.Height = 90;
            var view = (GridView)grid.MainView;
            view.Columns.Add(new GridColumn { Name = "colCodigo", FieldName = "Codigo", Caption = "Código" });
            view.Columns.Add(new GridColumn { Name = "col" + column, FieldName = column, Caption = column });
            return grid;
        }
    }
}

// Stand-in for one of the vendor application's record forms: a grid of customers, a status combo
// box and a close button.
using System.Windows.Forms;

namespace RM.App
{
    public class CustomersForm : Form
    {
        public CustomersForm()
        {
            Name = "CustomersForm";
            Text = "Clientes";
            Width = 420;
            Height = 300;

            var dgvClientes = new DataGridView { Name = "dgvClientes", Left = 10, Top = 10, Width = 380, Height = 150 };
            dgvClientes.Columns.Add("Codigo", "Código");
            dgvClientes.Columns.Add("Nome", "Nome");
            dgvClientes.Rows.Add("1", "Ana");
            dgvClientes.Rows.Add("2", "Bruno");

            var cmbSituacao = new ComboBox { Name = "cmbSituacao", Left = 10, Top = 170, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbSituacao.Items.AddRange(new object[] { "Ativo", "Inativo" });

            var btnFechar = new Button { Name = "btnFechar", Text = "Fechar", Left = 10, Top = 200 };
            btnFechar.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { dgvClientes, cmbSituacao, btnFechar });
        }
    }
}

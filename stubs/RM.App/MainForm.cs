// Stand-in for the vendor application's main form: a text box, a greeting button (counts its
// clicks), buttons that open the customers form, the control suites form and the time-clock form,
// and one that shows a message box.
using System.Windows.Forms;

namespace RM.App
{
    public class MainForm : Form
    {
        private int _greetings;

        public MainForm()
        {
            Name = "MainForm";
            Text = "RM";
            Width = 420;
            Height = 220;

            var txtNome = new TextBox { Name = "txtNome", Left = 10, Top = 10, Width = 200 };
            var lblSaudacao = new Label { Name = "lblSaudacao", Left = 10, Top = 40, Width = 380 };
            var btnSaudar = new Button { Name = "btnSaudar", Text = "Saudar", Left = 220, Top = 8 };
            var btnClientes = new Button { Name = "btnClientes", Text = "Clientes", Left = 10, Top = 70 };
            var btnMensagem = new Button { Name = "btnMensagem", Text = "Salvar", Left = 100, Top = 70 };
            var btnControles = new Button { Name = "btnControles", Text = "Controles", Left = 190, Top = 70 };
            var btnPonto = new Button { Name = "btnPonto", Text = "Ponto", Left = 280, Top = 70 };

            btnSaudar.Click += (s, e) => lblSaudacao.Text = $"Olá, {txtNome.Text} ({++_greetings})";
            btnClientes.Click += (s, e) => new CustomersForm().Show(this);
            btnControles.Click += (s, e) => new SuitesForm().Show(this);
            btnPonto.Click += (s, e) => new TimeClockForm().Show(this);
            btnMensagem.Click += (s, e) => MessageBox.Show(this, "Registro salvo.", "RM", MessageBoxButtons.OK);

            Controls.AddRange(new Control[] { txtNome, lblSaudacao, btnSaudar, btnClientes, btnMensagem, btnControles, btnPonto });
        }
    }
}

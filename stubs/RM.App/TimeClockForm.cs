// Stand-in for the vendor application's time-clock form: the vendor's toolbar (read by PtoControlsPlugin, its
// links clicked through DevXControlsPlugin) on a form without a ribbon, and a label telling what was clicked.
using System.Windows.Forms;
using RM.Pto.Batida.Grid;

namespace RM.App
{
    public class TimeClockForm : Form
    {
        public TimeClockForm()
        {
            Name = "TimeClockForm";
            Text = "Ponto";
            Width = 420;
            Height = 140;

            var ucBarra = new PtoUcBarraFerramentas { Name = "ucBarra", Height = 30, Width = 400 };
            var lblAcao = new Label { Name = "lblAcao", Top = 40, Width = 380 };
            ucBarra.BtnIncluir.ItemClick += (s, e) => lblAcao.Text = "Incluir";

            Controls.AddRange(new Control[] { ucBarra, lblAcao });
        }
    }
}

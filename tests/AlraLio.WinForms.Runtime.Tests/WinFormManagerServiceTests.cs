/*
 * Drives a running WinForms application through the WinFormManager service client; one
 * RmApplication process is shared by all tests of the class as a class fixture. Tests act on
 * controls by name and type (SetText, LeftClick, DoubleLeftClick) and check the returned
 * WinFormActionResult. They also re-read form content to see the effect. Clicks run on the UI
 * thread after the call returns, so label checks poll up to 20 times, 250 ms apart. Tests that
 * open a second form wait for FormOpeningReceived and close that form at the end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions;
using WinFormsApi;
using Xunit;

namespace AlraLio.WinForms.Runtime.Tests
{
    public class WinFormManagerServiceTests : IClassFixture<RmApplication>
    {
        /// <summary>
        /// Only addresses controls on MainForm; controls on other forms are passed as the objects
        /// read from those forms' content.
        /// </summary>
        private static WinFormControlBaseData Control(string name, string type) =>
            new WinFormControlBaseData { Name = name, OnFormName = "MainForm", Type = type };

        /// <summary>
        /// Left-clicks a MainForm button with the same Post timing, "3.0" version and 10000 timeout
        /// that every action in this class uses.
        /// </summary>
        private static Task<WinFormActionResultBaseData> Click(WinFormManagerServiceClient client, string button) =>
            client.ExecuteActionWinFormAsync(new WinFormActionParams
            {
                Action = new WinFormActionData { WinFormAction = WinFormAction.LeftClick, WinFormControlBase = Control(button, "System.Windows.Forms.Button") },
                CSharpCodeExecutionTime = ExecutionTimeEnum.Post,
                Version = "3.0"
            }, 10000);

        [Fact]
        public async Task Lists_the_open_forms_and_reads_a_form_content()
        {
            using var client = new WinFormManagerServiceClient();

            Assert.Contains(await client.GetAllFormsAsync(), f => f.Name == "MainForm" && f.Text == "RM");

            var content = await client.GetFormContentAsync("MainForm");
            // A successful read reports SuccessChangeCurrentForm, while an unknown form name
            // returns ErrorFormNotFound instead of throwing.
            Assert.Equal(WinFormActionResult.SuccessChangeCurrentForm, content.WinFormActionResult);
            Assert.Contains(content.WinFormControlBaseData.AutomationControls, c => c.Name == "txtNome" && c.Type == "System.Windows.Forms.TextBox");

            Assert.Equal(WinFormActionResult.ErrorFormNotFound, (await client.GetFormContentAsync("NoSuchForm")).WinFormActionResult);
        }

        /// <summary>
        /// Minimal form-level action input: only TargetName and Behavior vary, SortKey is fixed at
        /// 0 and no code is attached.
        /// </summary>
        private class FormAction : IWinFormsFormActionInput
        {
            public string TargetName { get; set; }
            public FormBehavior Behavior { get; set; }
            public int SortKey => 0;
            public IWinFormsActionCodeInput Code => null;
        }

        [Fact]
        public async Task A_form_not_found_reaches_the_Agents_client_with_the_runtimes_message()
        {
            // StartNew is called before any request. The test checks that the runtime's not-found
            // text reaches Log unchanged, and that GoToForm on a missing form gives its own result
            // text and log prefix.
            var executor = new WinFormsActionExecutor();
            executor.StartNew();

            var content = await executor.GetFormContentAsync("FormQueNaoExiste");
            Assert.True(content.IsError);
            Assert.Equal("Form FormQueNaoExiste nao encontrado.", content.Log);

            var goTo = await executor.ExecuteAsync(new FormAction { Behavior = FormBehavior.GoToForm, TargetName = "FormQueNaoExiste" }, 1);
            Assert.Equal("Form não encontrado", goTo.ActionCommandResult);
            Assert.StartsWith("O Form desta ação não foi encontrado.Nome do Form: FormQueNaoExiste.", goTo.Log);
        }

        [Fact]
        public async Task Types_into_a_text_box_then_a_click_runs_the_button_once()
        {
            using var client = new WinFormManagerServiceClient();

            var typed = await client.ExecuteActionWinFormAsync(new WinFormActionParams
            {
                Action = new WinFormTypeTextActionData { Text = "Maria", WinFormAction = WinFormAction.SetText, WinFormControlBase = Control("txtNome", "System.Windows.Forms.TextBox") },
                CSharpCodeExecutionTime = ExecutionTimeEnum.Post,
                Version = "3.0"
            }, 10000);
            Assert.Equal(WinFormActionResult.SuccessSetText, typed.WinFormActionResult);

            Assert.Equal(WinFormActionResult.SuccessLeftClick, (await Click(client, "btnSaudar")).WinFormActionResult);

            // The click is dispatched to the UI thread; the greeting counts the clicks it received.
            string greeting = null;
            // The condition is checked before each read and the delay runs after it, so there are
            // at most 20 reads. The label stays empty until the click is handled, and the "(1)"
            // suffix shows the handler ran once.
            for (var i = 0; i < 20 && string.IsNullOrEmpty(greeting); i++, await Task.Delay(250))
                greeting = (await client.GetFormContentAsync("MainForm")).WinFormControlBaseData.AutomationControls.Single(c => c.Name == "lblSaudacao").Text;
            Assert.Equal("Olá, Maria (1)", greeting);
        }

        [Fact]
        public async Task A_click_that_opens_a_form_is_called_back_with_FormOpening_and_the_form_closes()
        {
            using var client = new WinFormManagerServiceClient();
            var opened = new TaskCompletionSource<string>();
            // TrySetResult keeps only the first reported form name, so later opening events cannot
            // fault the task.
            client.FormOpeningReceived += (_, e) => opened.TrySetResult(e.winFormControlBase.Name);

            Assert.Equal(WinFormActionResult.SuccessLeftClick, (await Click(client, "btnClientes")).WinFormActionResult);

            // WaitAsync bounds the wait to 15 seconds, so a missing callback fails the test
            // instead of hanging it.
            Assert.Equal("CustomersForm", await opened.Task.WaitAsync(TimeSpan.FromSeconds(15)));
            Assert.Equal(WinFormActionResult.SuccessCloseForm, (await client.CloseFormAsync("CustomersForm", 10000)).WinFormActionResult);
        }

        [Fact]
        public async Task The_plugins_fill_the_suite_controls_of_a_form_and_type_into_a_grid_cell()
        {
            using var client = new WinFormManagerServiceClient();
            var opened = new TaskCompletionSource<string>();
            client.FormOpeningReceived += (_, e) => opened.TrySetResult(e.winFormControlBase.Name);
            Assert.Equal(WinFormActionResult.SuccessLeftClick, (await Click(client, "btnControles")).WinFormActionResult);
            Assert.Equal("SuitesForm", await opened.Task.WaitAsync(TimeSpan.FromSeconds(15)));

            async Task<WinFormControlBaseData[]> Read() => (await client.GetFormContentAsync("SuitesForm")).WinFormControlBaseData.AutomationControls;
            // Each grid exposes exactly one TableControlData child, whose cells carry their Value
            // and RowNumber.
            TableCellControlData[] Cells(WinFormControlBaseData[] controls, string grid) =>
                controls.Single(c => c.Name == grid).AutomationControls.OfType<TableControlData>().Single().ControlTableCells;

            var controls = await Read();
            // The cell values come back in this order.
            Assert.Equal(new[] { "P-100", "P-200" }, Cells(controls, "gridPedidos").Select(c => c.Value));

            // A cell read from the form is passed as the action target unchanged, so SetText
            // reaches that grid cell.
            var bia = Cells(controls, "gridFuncionarios").Single(c => c.Value == "Bia");
            var typed = await client.ExecuteActionWinFormAsync(new WinFormActionParams
            {
                Action = new WinFormTypeTextActionData { Text = "Beatriz", WinFormAction = WinFormAction.SetText, WinFormControlBase = bia },
                CSharpCodeExecutionTime = ExecutionTimeEnum.Post,
                Version = "3.0"
            }, 10000);
            Assert.Equal(WinFormActionResult.SuccessSetText, typed.WinFormActionResult);
            // A fresh read confirms the new value sits in the same row, number 1.
            Assert.Contains(Cells(await Read(), "gridFuncionarios"), c => c.Value == "Beatriz" && c.RowNumber == 1);

            // Clicks go to the plug-ins by the item's type: a DevExpress grid cell and the ribbon's
            // Novo to DevXControlsPlugin (the cell on to CommonControlsPlugin), an UltraGrid cell to InfragisticsControlsPlugin. Novo names the focused product.
            async Task<WinFormActionResult> Act(WinFormAction action, WinFormControlBaseData control) =>
                (await client.ExecuteActionWinFormAsync(new WinFormActionParams
                {
                    Action = new WinFormActionData { WinFormAction = action, WinFormControlBase = control },
                    CSharpCodeExecutionTime = ExecutionTimeEnum.Post,
                    Version = "3.0"
                }, 10000)).WinFormActionResult;
            // Polls lblAcao until it shows the expected text or 20 reads pass, then returns the
            // last text seen so a failed assertion shows it.
            async Task<string> Acao(string expected)
            {
                string text = null;
                for (var i = 0; i < 20 && text != expected; i++, await Task.Delay(250))
                    text = (await Read()).Single(c => c.Name == "lblAcao").Text;
                return text;
            }
            // The ribbon button sits three levels below the ribbon control, each level with
            // exactly one child; Single throws if that shape changes.
            var novo = controls.Single(c => c.Name == "rbnPrincipal").AutomationControls.Single().AutomationControls.Single().AutomationControls.Single();
            Assert.Equal("btnNovo", novo.Name);

            // Clicking the product cell focuses its row, and the Novo click then reports that
            // row's product in lblAcao, so these two clicks must stay in this order.
            Assert.Equal(WinFormActionResult.SuccessLeftClick, await Act(WinFormAction.LeftClick, Cells(controls, "gridProdutos").Single(c => c.Value == "Porca")));
            Assert.Equal(WinFormActionResult.SuccessLeftClick, await Act(WinFormAction.LeftClick, novo));
            Assert.Equal("Novo Porca", await Acao("Novo Porca"));
            Assert.Equal(WinFormActionResult.SuccessDoubleLeftClick, await Act(WinFormAction.DoubleLeftClick, Cells(controls, "gridPedidos").Single(c => c.Value == "P-200")));
            Assert.Equal("Pedido P-200", await Acao("Pedido P-200"));
            Assert.Equal(WinFormActionResult.SuccessCloseForm, (await client.CloseFormAsync("SuitesForm", 10000)).WinFormActionResult);
        }

        [Fact]
        public async Task The_time_clock_toolbar_lists_its_links_and_a_click_runs_its_handler()
        {
            using var client = new WinFormManagerServiceClient();
            var opened = new TaskCompletionSource<string>();
            client.FormOpeningReceived += (_, e) => opened.TrySetResult(e.winFormControlBase.Name);
            Assert.Equal(WinFormActionResult.SuccessLeftClick, (await Click(client, "btnPonto")).WinFormActionResult);
            Assert.Equal("TimeClockForm", await opened.Task.WaitAsync(TimeSpan.FromSeconds(15)));

            async Task<WinFormControlBaseData[]> Read() => (await client.GetFormContentAsync("TimeClockForm")).WinFormControlBaseData.AutomationControls;
            // The toolbar's links are listed as children of the user control, in this order.
            var links = (await Read()).Single(c => c.Name == "ucBarra").AutomationControls;
            Assert.Equal(new[] { "btnIncluir", "mnuArquivo" }, links.Select(c => c.Name));

            // PtoControlsPlugin records the links with DevExpress types: the click goes to DevXControlsPlugin, which finds the toolbar's bar.
            var clicked = await client.ExecuteActionWinFormAsync(new WinFormActionParams
            {
                Action = new WinFormActionData { WinFormAction = WinFormAction.LeftClick, WinFormControlBase = links[0] },
                CSharpCodeExecutionTime = ExecutionTimeEnum.Post,
                Version = "3.0"
            }, 10000);
            // The first link is clicked using the control object read from the form, with its
            // recorded type.
            Assert.Equal(WinFormActionResult.SuccessLeftClick, clicked.WinFormActionResult);
            string text = null;
            // The toolbar handler updates lblAcao asynchronously, so the label is polled like the
            // other clicks.
            for (var i = 0; i < 20 && text != "Incluir"; i++, await Task.Delay(250))
                text = (await Read()).Single(c => c.Name == "lblAcao").Text;
            Assert.Equal("Incluir", text);
            Assert.Equal(WinFormActionResult.SuccessCloseForm, (await client.CloseFormAsync("TimeClockForm", 10000)).WinFormActionResult);
        }
    }
}

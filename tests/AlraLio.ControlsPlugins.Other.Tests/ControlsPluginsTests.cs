/*
 * Checks the automation plug-ins for third-party and application grids, lists, editors and tool
 * strip items by recording a control and replaying an action on it. DeployedPlugins loads the
 * plug-ins from the deployment folder once for the whole class. Each test builds a WinForms
 * control inside a Form and records it with ConvertControlToAutomationControl. It then replays a
 * click or text entry through AlraLioClick or AlraLioTypeText against that same form. Assertions
 * cover what was recorded, such as headers, cells and items, and the effect on the live control:
 * the current cell, a raised event or the new text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;
using DlhSoft.ProjectDataControlLibrary;
using ICSharpCode.TextEditor;
using Infragistics.Win.UltraWinGrid;
using RM.Edu.Lib.WinForms;
using RM.Imb.UserControls;
using RM.Prj.Controls;
using Xunit;

namespace AlraLio.ControlsPlugins.Other.Tests
{
    public class DeployedPlugins
    {
        public DeployedPlugins()
        {
            // The plug-ins are deployed beside the tests as beside the application; LoadPlugins
            // scans on a worker thread, so the five plug-in classes are waited for.
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlraLio", "AutomationPlugins");
            // Only types implementing IAlraLioControlInfo are taken from the plug-in folder.
            new AlraLioPlugins(folder, new[] { typeof(IAlraLioControlInfo) }).LoadPlugins();
            var watch = Stopwatch.StartNew();
            // Polls every 50 ms; the loop also ends after 30 seconds even if fewer than five
            // plug-ins have loaded.
            while (AlraLioPlugins.LoadedPlugins.Count < 5 && watch.Elapsed < TimeSpan.FromSeconds(30))
                Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Each control is recorded as the runtime records it (ConvertControlToAutomationControl, which
    /// asks the plug-in to fill it) and the record is replayed through AlraLioClick/AlraLioTypeText,
    /// which find the plug-in for it.
    /// </summary>
    public class ControlsPluginsTests : IClassFixture<DeployedPlugins>
    {
        /// <summary>
        /// Replay is handed this form and looks for the recorded control inside it, so every
        /// control under test must be added to it.
        /// </summary>
        private static Form NewForm(params Control[] controls)
        {
            var form = new Form { Name = "form" };
            form.Controls.AddRange(controls);
            return form;
        }

        private static TableControlData RecordTable(Control grid)
        {
            // Single requires the record to hold exactly one table among its child records.
            return grid.ConvertControlToAutomationControl().AutomationControls.OfType<TableControlData>().Single();
        }

        private static WinFormActionResultEnum Click(WinFormActionEnum action, WinFormControlBaseData target, Form form)
        {
            var clickAction = new WinFormActionData { WinFormAction = action, WinFormControlBase = target };
            // Wraps the action and its target record; the test only looks at the result enum.
            return new AlraLioClick().Click(new WinFormActionParams { Action = clickAction }, form).WinFormActionResult;
        }

        private static WinFormActionResultEnum TypeText(WinFormControlBaseData target, string text, Form form)
        {
            var action = new WinFormTypeTextActionData { WinFormControlBase = target, Text = text };
            // Text entry runs through the static TypeText with empty parameters.
            return AlraLioTypeText.TypeText(new WinFormActionParams(), action, form).WinFormActionResult;
        }

        [Fact]
        public void DlhSoftTasksTreeGrid_RecordsVisibleColumns_AndSelectsTheClickedCell()
        {
            var grid = new TasksTreeGrid { Name = "tasks", AllowUserToAddRows = false };
            grid.Columns.Add("Task", "Task");
            grid.Columns.Add("Id", "Id");
            grid.Columns["Id"].Visible = false;
            grid.Rows.Add("Design", "1");
            grid.Rows.Add("Build", "2");
            var form = NewForm(grid);

            var table = RecordTable(grid);
            var result = Click(WinFormActionEnum.LeftClick, table.ControlTableCells[1], form);

            Assert.Equal(new[] { "Task" }, table.TableHeaderControls.Select(h => h.Name));
            Assert.Equal(new[] { "Design", "Build" }, table.ControlTableCells.Select(c => c.Value));
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, result);
            Assert.Equal(1, grid.CurrentCell.RowIndex);
        }

        [Fact]
        public void TextEditorTextArea_TypeText_InsertsAtTheCaret()
        {
            var editor = new TextArea { Name = "editor", Text = "world" };
            var form = NewForm(editor);

            // The target is built by hand from name and full type name only, without recording the
            // editor.
            var result = TypeText(new WinFormControlBaseData { Name = "editor", Type = typeof(TextArea).FullName }, "hello ", form);

            Assert.Equal(WinFormActionResultEnum.SuccessSetText, result);
            Assert.Equal("hello world", editor.Text);
        }

        /// <summary>
        /// Both application grid classes are handled as check-list grids. The recorded cell with
        /// value b sits in row 1, and replaying the click must raise CellMouseClick with row index
        /// 1.
        /// </summary>
        [Theory]
        [InlineData(typeof(PrjDataGridView))]
        [InlineData(typeof(ImbDataGridCheckList))]
        public void CheckListGrid_RecordedCell_IsClickedOnReplay(Type gridType)
        {
            var grid = (DataGridView)Activator.CreateInstance(gridType);
            grid.Name = "checkList";
            grid.AllowUserToAddRows = false;
            grid.Columns.Add("Item", "Item");
            grid.Rows.Add("a");
            grid.Rows.Add("b");
            DataGridViewCellMouseEventArgs clicked = null;
            grid.CellMouseClick += (s, e) => clicked = e;
            var form = NewForm(grid);

            var cell = RecordTable(grid).ControlTableCells.Single(c => c.Value == "b");
            var result = Click(WinFormActionEnum.LeftClick, cell, form);

            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, result);
            Assert.Equal(1, clicked.RowIndex);
        }

        [Fact]
        public void PrjToolStripNumericUpDown_TypeText_SetsTheItemText()
        {
            // The item lives inside a ToolStrip, so the target names the strip as Parent for
            // replay to reach the item among its Items.
            var upDown = new PrjToolStripNumericUpDown { Name = "copies" };
            var strip = new ToolStrip { Name = "strip" };
            strip.Items.Add(upDown);
            var form = NewForm(strip);

            var result = TypeText(new WinFormControlBaseData { Name = "copies", Parent = "strip", Type = typeof(PrjToolStripNumericUpDown).FullName }, "3", form);

            Assert.Equal(WinFormActionResultEnum.SuccessSetText, result);
            Assert.Equal("3", upDown.Text);
        }

        /// <summary>
        /// Items are recorded as child records of type ListViewItem. The click is replayed on the
        /// list view's own record and must raise Click exactly once.
        /// </summary>
        [Fact]
        public void EduListView_RecordsItems_AndReplaysAClick()
        {
            var listView = new EduListView { Name = "courses" };
            listView.Items.Add("Math");
            listView.Items.Add("Art");
            var clicks = 0;
            listView.Click += (s, e) => clicks++;
            var form = NewForm(listView);

            var record = listView.ConvertControlToAutomationControl();
            var result = Click(WinFormActionEnum.LeftClick, record, form);

            Assert.Equal(new[] { "Math", "Art" }, record.AutomationControls.Where(c => c.Type == typeof(ListViewItem).FullName).Select(c => c.Text));
            Assert.Equal(WinFormActionResultEnum.SuccessLeftClick, result);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void InfragisticsUltraGrid_RecordsRowsDepthFirst_AndDoubleClicksTheRecordedCell()
        {
            var name = new UltraGridColumn("Name", 0);
            var id = new UltraGridColumn("Id", 1) { Hidden = true };
            var first = new UltraGridRow(new UltraGridCell(name, "first"), new UltraGridCell(id, "1"));
            first.ChildRows.Add(new UltraGridRow(new UltraGridCell(name, "child"), new UltraGridCell(id, "2")));
            var second = new UltraGridRow(new UltraGridCell(name, "second"), new UltraGridCell(id, "3"));
            var grid = new UltraGrid { Name = "orders" };
            grid.Rows.Add(first);
            grid.Rows.Add(second);
            UltraGridRow doubleClicked = null;
            grid.DoubleClickRow += (s, e) => doubleClicked = e.Row;
            var form = NewForm(grid);

            var table = RecordTable(grid);
            var result = Click(WinFormActionEnum.DoubleLeftClick, table.ControlTableCells.Single(c => c.Value == "second"), form);

            Assert.Equal(new[] { "Name" }, table.TableHeaderControls.Select(h => h.Name));
            Assert.Equal(new[] { "first", "child", "second" }, table.ControlTableCells.Select(c => c.Value));
            Assert.Equal(WinFormActionResultEnum.SuccessDoubleLeftClick, result);
            Assert.Same(second, doubleClicked);
            Assert.Equal("second", grid.Selected.Cells.Single().Text);
        }
    }
}

/*
 * Loads the WinForms automation plug-ins once per test run and lets tests build a form, read a
 * control into automation data, and replay recorded clicks and typing against that form. Read,
 * Click and TypeText each call EnsurePlugins first, so loading happens on first use, and a short
 * load fails that test with the collected load errors. All flattens a read tree so tests can
 * search it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;
using Xunit;

// The runtime keeps its plug-ins and WinForms state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.ControlsPlugins.Tests
{
    /// <summary>
    /// The WinForms runtime as the application under test runs it: plug-ins loaded by
    /// AlraLioPlugins from the output's AlraLio/AutomationPlugins folder, controls read into
    /// automation data, clicked and typed into by recorded data.
    /// </summary>
    internal static class Runtime
    {
        /// <summary>
        /// EnsurePlugins demands exactly this many loaded plug-ins, so adding a plug-in to the
        /// output folder or removing one means changing this number.
        /// </summary>
        private const int PluginCount = 6;
        /// <summary>
        /// Lazy runs LoadPlugins at most once and keeps its error text, so later tests reuse the
        /// loaded set and see the same errors.
        /// </summary>
        private static readonly Lazy<string> LoadErrors = new Lazy<string>(LoadPlugins);

        private static string LoadPlugins()
        {
            var plugins = new AlraLioPlugins(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlraLio", "AutomationPlugins"),
                new[] { typeof(IAlraLioControlInfo) });
            plugins.LoadPlugins();
            // Polls at most 600 times at 50 ms each, about 30 seconds, and stops as soon as the
            // count reaches PluginCount; if it never does, the count check in EnsurePlugins fails
            // with the load errors.
            for (var wait = 0; AlraLioPlugins.LoadedPlugins.Count < PluginCount && wait < 600; wait++)
                Thread.Sleep(50);
            return plugins.LoadedErrors;
        }

        private static void EnsurePlugins()
        {
            var errors = LoadErrors.Value;
            Assert.True(AlraLioPlugins.LoadedPlugins.Count == PluginCount, errors);
        }

        public static Form FormWith(params Control[] controls)
        {
            var form = new Form { Name = "frmTeste" };
            form.Controls.AddRange(controls);
            return form;
        }

        public static WinFormControlBaseData Read(Control control)
        {
            EnsurePlugins();
            return control.ConvertControlToAutomationControl();
        }

        public static WinFormActionResultBaseData Click(Form form, WinFormControlBaseData recorded, WinFormActionEnum action = WinFormActionEnum.LeftClick)
        {
            EnsurePlugins();
            var actionParams = new WinFormActionParams { Action = new WinFormActionData { WinFormAction = action, WinFormControlBase = recorded } };
            return new AlraLioClick().Click(actionParams, form);
        }

        public static WinFormActionResultBaseData TypeText(Form form, WinFormControlBaseData recorded, string text)
        {
            EnsurePlugins();
            var typeText = new WinFormTypeTextActionData { WinFormControlBase = recorded, Text = text };
            return AlraLioTypeText.TypeText(new WinFormActionParams { Action = typeText }, typeText, form);
        }

        public static IEnumerable<WinFormControlBaseData> All(WinFormControlBaseData node)
        {
            // Walks depth-first and leaves out the node itself: a node with children A (which has
            // A1) and B gives A, A1, B.
            return node.AutomationControls.SelectMany(child => new[] { child }.Concat(All(child)));
        }
    }
}

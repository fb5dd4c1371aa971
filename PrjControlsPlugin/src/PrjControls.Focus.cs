/*
 * Routes automation actions to this plugin's own controls and finds their runtime targets. The two
 * static tables map an action kind to the control types it handles, and the enums give those types
 * numeric identities. GetEnumControl turns a live control's runtime class name into an enum value.
 * GetToolStripNumericUpDown finds a named tool strip item inside a named parent. The focus action
 * uses that search, as does typing text in the TypeText file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Plugins;

namespace PrjControlsPlugin
{
    [AlraLioPlugin(Namespace = "RM.Prj.Controls")]
    public partial class PrjControls
    {
        /// <summary>
        /// A type may appear under more than one key, as PrjToolStripNumericUpDown does here, and
        /// LeftClick acts on the first matching pair it enumerates.
        /// </summary>
        private static readonly Dictionary<PrjMethodName, List<EnumPrjControls>> DictionaryControlClick
            = new Dictionary<PrjMethodName, List<EnumPrjControls>>()
            {
                {
                    PrjMethodName.Focus, new List<EnumPrjControls>()
                    {
                        EnumPrjControls.PrjToolStripNumericUpDown
                    }
                },
                {
                    PrjMethodName.OnCellClick, new List<EnumPrjControls>()
                    {
                        EnumPrjControls.PrjToolStripNumericUpDown,
                        EnumPrjControls.PrjDataGridCheckListCell,
                        EnumPrjControls.PrjDataGridCheckListColumn
                    }
                }
            };

        /// <summary>
        /// Lists the control types that accept typed text, keyed by the text action.
        /// </summary>
        private static readonly Dictionary<PrjMethodNameToTypeText, List<EnumPrjControls>>
            DictionaryControlTypeText = new Dictionary<PrjMethodNameToTypeText, List<EnumPrjControls>>()
            {
                {
                    PrjMethodNameToTypeText.TypeText, new List<EnumPrjControls>()
                    {
                        EnumPrjControls.PrjToolStripNumericUpDown
                    }
                }
            };

        /// <summary>
        /// Member names must match runtime class names, ignoring case, because type names are
        /// parsed into this enum. None (0) is the fallback for unmatched names.
        /// </summary>
        public enum EnumPrjControls
        {
            None = 0,
            PrjToolStripNumericUpDown = 1,
            PrjDataGridView = 2,
            PrjDataGridCheckListCell = 3,
            PrjDataGridCheckListColumn = 4
        }

        public enum PrjMethodName
        {
            Focus = 0,
            OnCellClick = 1
        }

        public enum PrjMethodNameToTypeText
        {
            TypeText = 0
        }

        /// <summary>
        /// Example: a control whose class is named PrjDataGridView parses to 2, while a plain
        /// DataGridView matches no member and yields None. Numeric strings also parse, so this
        /// lookup relies on class names never being digits.
        /// </summary>
        private EnumPrjControls GetEnumControl(Control control)
        {
            var b = Enum.TryParse(control.GetType().Name, true,
                out EnumPrjControls enumPrjControls);
            if (!b)
                enumPrjControls = EnumPrjControls.None;
            return enumPrjControls;
        }
        /// <summary>
        /// Selecting the item stands in for a click, so success is reported as SuccessLeftClick. An
        /// exception thrown by Select comes back as ErrorLeftClick carrying its message instead of
        /// propagating.
        /// </summary>
        private WinFormActionResultBaseData FocusPrjToolStripNumericUpDown(
            Control controlParent, WinFormControlBaseData autControlBase)
        {
            var toolStripNumericUpDown = GetToolStripNumericUpDown(controlParent, autControlBase);
            if (toolStripNumericUpDown == null)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
            try
            {
                toolStripNumericUpDown.Select();
                return new WinFormActionResultBaseData(
                    WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception e)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
            }
        }
        /// <summary>
        /// Searches in two stages, each taking only the first match when names repeat. It first
        /// finds the control named Parent anywhere below controlParent, then the item named Name
        /// among that control's items and their nested drop-downs. It returns null if either stage
        /// finds nothing, and the cast throws if the first parent match is not a ToolStrip.
        /// </summary>
        private ToolStripItem GetToolStripNumericUpDown(Control controlParent,WinFormControlBaseData autControlBase)
        {
            var father = controlParent.Controls.Find(autControlBase.Parent, true);
            if (father.Length == 0)
                return null;
            var visualToolStripItem = ((ToolStrip)father[0]).Items.Find(autControlBase.Name, true);
            if (visualToolStripItem.Length == 0)
                return null;
            return visualToolStripItem[0];

        }
    }
}

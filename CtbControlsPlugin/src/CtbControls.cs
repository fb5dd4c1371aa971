/*
 * Matches WinForms controls to this plugin's known control types by comparing a type name,
 * case-insensitively, with EnumCtbControls, then routes fill and left-click requests. FillControl
 * hands list filling for the local search control to CommonControls. The two LeftClick overloads
 * look up which method, Focus or Click, a type belongs to in a static table, and each acts only on
 * its own method. Anything unmatched yields ErrorNotImplemented.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using AlraLio.WinForms;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Plugins;
using System.Linq;
using CommonControlsPlugin;

namespace CtbControlsPlugin
{
    [AlraLioPlugin(Namespace = "RM.Ctb.Lib.WinForms")]
    [AlraLioPlugin(Namespace = "RM.Ctb.EventosContabeis")]
    public class CtbControls : IAlraLioControlInfo, IAlraLioControlLeftClick
    {
        public enum CtbMethodName
        {
            Focus,
            Click
        }
        public enum EnumCtbControls
        {
            None = 0,
            RMSCtbContaTextBox,
            CtbLocalBuscaControl,
            CtbCheckedListBoxItem
        }

        /// <summary>
        /// The lookup takes the first entry whose list holds the type, so a type should sit in one
        /// list only.
        /// </summary>
        private static readonly Dictionary<CtbMethodName, List<EnumCtbControls>> DictionaryControlClick = new Dictionary<CtbMethodName, List<EnumCtbControls>>
        {
            {CtbMethodName.Focus, new List<EnumCtbControls>{EnumCtbControls.RMSCtbContaTextBox}},
            {CtbMethodName.Click, new List<EnumCtbControls>{EnumCtbControls.CtbCheckedListBoxItem}}
        };

        /// <summary>
        /// Only CtbLocalBuscaControl is filled, and it passes the item type's name as a string.
        /// Other types and None leave the control untouched.
        /// </summary>
        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            EnumCtbControls enumCtbControls = GetEnumControl(control);

            switch (enumCtbControls)
            {
                case EnumCtbControls.None:
                    break;
                case EnumCtbControls.CtbLocalBuscaControl:
                    CommonControls.FillRMSCheckedListBox(control, controlParent, EnumCtbControls.CtbCheckedListBoxItem.ToString());
                    break;
            }
        }
        
        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            // Enum.TryParse also accepts numeric strings, so a type name of "1" would parse as
            // RMSCtbContaTextBox.
            if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumCtbControls enumCtbControls))
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // A type that is in no list gives back the default key, Focus, which this switch does
            // not handle, so it ends as ErrorNotImplemented.
            switch (DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == enumCtbControls)).Key)
            {
                case CtbMethodName.Click:
                    return Click(controlParent, autControlBase, enumCtbControls);
            }
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }
        
        public WinFormActionResultBaseData LeftClick(Control control)
        {
            if (!Enum.TryParse(control.GetType().Name, true, out EnumCtbControls enumCtbControls))
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // A type in no list gives the default key, Focus, which this switch does handle. So
            // CtbLocalBuscaControl, for example, is focused here too.
            switch (DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == enumCtbControls)).Key)
            {
                case CtbMethodName.Focus:
                    return AlraLioClick.Focus(control);
            }
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        /// <summary>
        /// Matching uses the simple runtime type name, so a subclass with a different name maps to
        /// None.
        /// </summary>
        private EnumCtbControls GetEnumControl(Control control)
        {
            var controlName = control.GetType().Name;
            if(!Enum.TryParse(controlName, true, out EnumCtbControls enumCtbControls))
                enumCtbControls = EnumCtbControls.None;

            return enumCtbControls;
        }

        /// <summary>
        /// Only checked-list-box items are clicked here. The data must be a ListBoxItemData, or the
        /// cast throws InvalidCastException.
        /// </summary>
        private WinFormActionResultBaseData Click(Control controlParent, WinFormControlBaseData autControlBase, EnumCtbControls enumCtbControls)
        {
            switch (enumCtbControls)
            {
                case EnumCtbControls.None:
                    break;
                case EnumCtbControls.CtbCheckedListBoxItem:
                    return CommonControls.RMSCheckedListBoxItemClick(controlParent, (ListBoxItemData)autControlBase);
            }
            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }
    }
}

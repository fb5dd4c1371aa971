/*
 * Matches WinForms controls to a small enum by their runtime type name, then fills or clicks the
 * control kinds it recognizes. FillControl adds an automation entry to the parent data for each
 * item of a recognized list view. LeftClick on recorded data first finds the live control by name
 * under a parent, then looks up the control's kind in the click table. Type names that do not
 * parse become None, which fills nothing and returns ErrorNotImplemented on click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace EduControlsPlugins
{
    [AlraLioPlugin(Namespace = "RM.Edu.Lib.WinForms")]
    public partial class EduControls : IAlraLioControlInfo, IAlraLioControlLeftClick
    {
        public enum EnumEduControls
        {
            None,
            EduListView
        }

        public enum EduMethodName
        {
            Click
        }

        /// <summary>
        /// Maps each click method to the control kinds it serves; LeftClick takes the first method
        /// whose list holds the control's kind.
        /// </summary>
        private static readonly Dictionary<EduMethodName, List<EnumEduControls>> DictionaryControlClick = new Dictionary<EduMethodName, List<EnumEduControls>> 
        {
            { EduMethodName.Click, new List<EnumEduControls>
                {
                    EnumEduControls.EduListView
                } 
            }
        };

        public void FillControl(Control control, WinFormControlBaseData controlParent)
        {
            // get type of the control as enum
            var typeControlAsEnum = GetEnumControl(control);

            // fill element by type
            switch (typeControlAsEnum)
            {
                case EnumEduControls.None:
                    break;
                case EnumEduControls.EduListView:
                    FillEduListView((ListView) control, controlParent);
                    break;
            }
        }

        public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
        {
            // The parse ignores case, so a recorded type name of "edulistview" still gives
            // EduListView.
            if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumEduControls typeControl) || typeControl == EnumEduControls.None)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);

            // The recorded control is looked up by name under the parent; the first match is
            // clicked as a live control.
            var controls = controlParent.Controls.Find(autControlBase.Name, true);
            if (controls.Length == 0)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            // Controls.Find was asked to search nested children too, so this may be a descendant
            // at any depth.
            return LeftClick(controls[0]);
        }

        public WinFormActionResultBaseData LeftClick(Control control)
        {
            var typeControlAsEnum = GetEnumControl(control);

            // None is checked first: with no list holding it, FirstOrDefault would give the
            // default key, Click.
            if (typeControlAsEnum != EnumEduControls.None)
            {
                switch (DictionaryControlClick.FirstOrDefault(x => x.Value.Exists(y => y == typeControlAsEnum)).Key)
                {
                    case EduMethodName.Click:
                        return AlraLioClick.OnClick(control);
                }
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

        private EnumEduControls GetEnumControl(Control control)
        {
            // Only the short class name is compared, so any class named EduListView matches,
            // whatever its namespace.
            var isParsed = Enum.TryParse(control.GetType().Name, true, out EnumEduControls typeControl);
            if (!isParsed)
                typeControl = EnumEduControls.None;

            return typeControl;
        }
        
        private void FillEduListView(ListView listView, WinFormControlBaseData controlParent)
        {
            // Off the UI thread, the count and then each item are read through separate SafeInvoke
            // calls.
            if (listView.InvokeRequired)
            {
                // The count is read once before the loop, so the loop runs that many times even if
                // items change meanwhile.
                var countItems = listView.SafeInvoke(f => listView.Items.Count);

                for (var i = 0; i < countItems; i++)
                    controlParent.AutomationControls.Add(
                            listView.SafeInvoke(f => listView.Items[i].GetNewAutomationControl()));
            }
            else
            {
                foreach (ListViewItem item in listView.Items)
                    controlParent.AutomationControls.Add(item.GetNewAutomationControl());
            }
        }
    }
}

/*
 * Records the structure of a toolbar user control as automation data when the control's runtime
 * type name matches an entry in EnumPtoControls. FillPtoUcBarraFerramentas reads the control's Bar
 * through reflection and adds one entry per link to the parent's AutomationControls. Links of
 * sub-menus are nested under their menu's entry.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using RM.Pto.Batida.Grid;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace PtoControlsPlugin
{
	[AlraLioPlugin(Namespace = "RM.Pto.Batida.Grid")]
	public partial class PtoControls: IAlraLioControlInfo,
		IAlraLioControlLeftClick
	{

		/// <summary>
		/// Member names must equal control type names, ignoring case, because GetEnumControl parses
		/// the type name.
		/// </summary>
		public enum EnumPtoControls
		{
			None,
			PtoUcBarraFerramentas
		}

		public void FillControl(Control control,
			WinFormControlBaseData controlParent)
		{
			var controlEnum = GetEnumControl(control);

			switch (controlEnum)
			{
				case EnumPtoControls.None:
					break;
				case EnumPtoControls.PtoUcBarraFerramentas:
					FillPtoUcBarraFerramentas(control, controlParent);
					break;
			}

		}

		// As in the Glb plugin, nothing is clicked here: the bar's links are recorded with the
		// DevExpress link types, so their clicks are routed to the DevExpress plugin. ActionNotFound,
		// which is not an error, is returned for every control.
		public WinFormActionResultBaseData LeftClick(Control controlParent,
			WinFormControlBaseData winFormControlBase)
		{
			return new WinFormActionResultBaseData(WinFormActionResultEnum.ActionNotFound);
		}

		public WinFormActionResultBaseData LeftClick(Control control)
		{
			return new WinFormActionResultBaseData(WinFormActionResultEnum.ActionNotFound);
		}

		private EnumPtoControls GetEnumControl(Control control)
		{
			// An unmatched type name yields None, which makes FillControl do nothing.
			var result = Enum.TryParse(control.GetType().Name, true, out EnumPtoControls outResult);
			if (!result)
				outResult = EnumPtoControls.None;
			return outResult;
		}

		private void FillPtoUcBarraFerramentas(Control control,
			WinFormControlBaseData controlParent)
		{
			var ucBarra = (PtoUcBarraFerramentas) control;
			// The Bar is held in a non-public instance field. The first field whose declared type
			// is exactly Bar is used, and if there is none, nothing is added.
			var listFields = ucBarra.GetType()
				.GetMembers(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(x => x.MemberType == MemberTypes.Field);

			var barField = (FieldInfo) listFields
				.FirstOrDefault(x => ((FieldInfo) x).FieldType == typeof(Bar));

			if (barField != null)
			{
				var formName = control.FindFormName();
				var bar = (Bar) barField.GetValue(control);

				foreach (BarItemLink it in bar.ItemLinks)
				{
					var data = new WinFormControlBaseData(formName)
					{
						Name = it.Item.Name,
						Text = it.Caption,
						Visible = true,
						Enabled = it.Enabled,
						Parent = ucBarra.Name,
						Type = it.GetType().FullName
					};

					// The type check is exact, so only one level of sub-menu is walked.
					if (it.GetType() == typeof(BarSubItemLink))
					{
						var barSubItem = (BarSubItemLink)it;
						foreach (BarItemLink ssit in ((BarCustomContainerItemLink) barSubItem).Item.ItemLinks)
						{
							var fakeName = !string.IsNullOrEmpty(ssit.Item.Name);
							// For example, an unnamed sub-link captioned "Save As" under item
							// "Menu" becomes "Menu_SaveAs".
							var name = fakeName ? ssit.Item.Name : $"{it.Item.Name}_{ssit.Caption.Replace(" ", string.Empty)}";
							// The generated name is written back to the item. A later call
							// therefore finds it named and reports IsFakeName as false.
							if (!fakeName)
								ssit.Item.Name = name;
							var autData = new WinFormControlBaseData(formName)
							{
								Name = name,
								Text = ssit.Caption,
								Visible = ssit.Visible,
								Enabled = ssit.Enabled,
								Parent = it.Item.Name,
								Type = ssit.GetType().FullName,
								IsFakeName = !fakeName
							};

							data.AutomationControls.Add(autData);
						}
					}

					// The link's entry is added only after its sub-links have been collected into
					// it.
					controlParent.AutomationControls.Add(data);
				}
			}

		}

	}
}

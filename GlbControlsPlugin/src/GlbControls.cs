/*
 * Builds automation data for DevExpress ribbon controls. FillControl matches a control's runtime
 * type name against EnumGlbControls. For ribbon types, it reads the control's non-public instance
 * fields by reflection and builds a tree of page, group, item link and sub-item link data. That
 * tree is added to the caller's data object. Listed form types and unmatched types add nothing,
 * and both LeftClick overloads always return ActionNotFound.
 */
using System.Reflection;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;

namespace GlbControlsPlugin;

using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

// One attribute is applied per namespace, and some also pass a string array.
[AlraLioPlugin(Namespace = "RM.Glb")]
[AlraLioPlugin(Namespace = "RM.CRM")]
[AlraLioPlugin(Namespace = "RM.CRMMS")]
[AlraLioPlugin(Namespace = "RM.Bib")]
[AlraLioPlugin(Namespace = "RM.Bis")]
[AlraLioPlugin(Namespace = "RM.Con")]
[AlraLioPlugin(Namespace = "RM.Ctr")]
[AlraLioPlugin(Namespace = "RM.Fin")]
[AlraLioPlugin(Namespace = "RM.Fis")]
[AlraLioPlugin(new[] { "RM.Edu.Lib.WinForms" }, Namespace = "RM.Edu")]
[AlraLioPlugin(Namespace = "RM.EduEB")]
[AlraLioPlugin(Namespace = "RM.EduES")]
[AlraLioPlugin(Namespace = "RM.EduPS")]
[AlraLioPlugin(Namespace = "RM.Est")]
[AlraLioPlugin(new[] { "RM.Ctb.Lib.WinForms", "RM.Ctb.EventosContabeis" }, Namespace = "RM.Ctb")]
[AlraLioPlugin(Namespace = "RM.Gen")]
[AlraLioPlugin(Namespace = "RM.GCH")]
[AlraLioPlugin(new[] { "RM.Imb.UserControls" }, Namespace = "RM.Imb")]
[AlraLioPlugin(Namespace = "RM.Pat")]
[AlraLioPlugin(new[] { "RM.Prj.Controls" }, Namespace = "RM.Prj")]
[AlraLioPlugin(new[] { "RM.Pto.Batida.Grid" }, Namespace = "RM.Pto")]
[AlraLioPlugin(Namespace = "RM.Fop")]
[AlraLioPlugin(new[] { "RM.Rhu.Lib.WinForms" }, Namespace = "RM.Rhu")]
[AlraLioPlugin(Namespace = "RM.Rpt")]
[AlraLioPlugin(Namespace = "RM.Sau")]
[AlraLioPlugin(Namespace = "RM.SauIH")]
[AlraLioPlugin(Namespace = "RM.Smt")]
[AlraLioPlugin(Namespace = "RM.Cmp")]
[AlraLioPlugin(Namespace = "RM.Tst")]
[AlraLioPlugin(Namespace = "RM.PCP")]
[AlraLioPlugin(Namespace = "RM.Mov")]
[AlraLioPlugin(Namespace = "RM.Mnt")]
[AlraLioPlugin(Namespace = "RM.Prt")]
[AlraLioPlugin(Namespace = "RM.Rel")]
public class GlbControls : IAlraLioControlInfo, IAlraLioControlLeftClick
{
	// Member names must equal control type names, ignoring case, to be matched; None stands for no
	// match.
	public enum EnumGlbControls
	{
		None,
		GlbRibbonControl,
		FinRibbonControl,
		FisRibbonControl,
		PrjRibbonControl,
		EduRibbonControl,
		ImbRibbonControl,
		SmtRibbonControl,
		FopFolhaRibbonControl,
		GlbStartupForm,
		GlbSysInfoForm,
		GlbAppInfoForm,
		GlbTraceLogViewerForm,
		RhuRibbonControl,
		SauRibbonControl,
	}

	private void FillControl(Control control, WinFormControlBaseData autControlBase)
	{
		var ctrl = control.GetType().Name;
		// Enum.TryParse ignores case here, so a type named "finribboncontrol" still maps to
		// FinRibbonControl.
		var isInEnumNames = Enum.TryParse(ctrl, true, out EnumGlbControls askedForControl);

		// Sets None explicitly on a failed parse so unmatched types take the no-op branch.
		if (!isInEnumNames) askedForControl = EnumGlbControls.None;

		switch (askedForControl)
		{
			case EnumGlbControls.None:
				break;
			case EnumGlbControls.GlbRibbonControl:
			case EnumGlbControls.FinRibbonControl:
			case EnumGlbControls.FisRibbonControl:
			case EnumGlbControls.PrjRibbonControl:
			case EnumGlbControls.EduRibbonControl:
			case EnumGlbControls.ImbRibbonControl:
			case EnumGlbControls.SmtRibbonControl:
			case EnumGlbControls.FopFolhaRibbonControl:
			case EnumGlbControls.RhuRibbonControl:
			case EnumGlbControls.SauRibbonControl:
				FillGlbRibbonControl(control, autControlBase);
				break;
			case EnumGlbControls.GlbStartupForm:
				break;
			case EnumGlbControls.GlbSysInfoForm:
				break;
			case EnumGlbControls.GlbAppInfoForm:
				break;
			case EnumGlbControls.GlbTraceLogViewerForm:
				break;
			// Every enum member has its own case, so only a value outside the enum reaches this
			// throw.
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	// The explicit interface member just forwards to the private method.
	void IAlraLioControlInfo.FillControl(Control control, WinFormControlBaseData autControlBase)
	{
		FillControl(control, autControlBase);
	}

	// Clicks are never performed here. ActionNotFound, which is not an error, is returned for
	// every control.
	public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData control)
    {
        return new WinFormActionResultBaseData(WinFormActionResultEnum.ActionNotFound);
    }

	// The one-argument overload returns the same ActionNotFound result as the two-argument one.
	public WinFormActionResultBaseData LeftClick(Control control)
	{
		return new WinFormActionResultBaseData(WinFormActionResultEnum.ActionNotFound);
	}

	private void FillGlbRibbonControl(Control control, WinFormControlBaseData autControlBase)
	{
		// Only fields are kept; private fields declared on base types are not returned by
		// GetMembers on the derived type.
		var memberInfos = control.GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.MemberType == MemberTypes.Field);
		// Holds the last ribbon name seen, so a page with no Ribbon borrows it from an earlier
		// page in field order.
		var currentRibbon = string.Empty;

		foreach (var memberInfo in memberInfos.Where(x => ((FieldInfo)x).FieldType == typeof(RibbonPage)))
		{
			var ribbonPage = (RibbonPage)((FieldInfo)memberInfo).GetValue(control);

			// Example: with fields A (no Ribbon), B (Ribbon "r1") and C (no Ribbon), A is skipped
			// and B and C both get Parent "r1". Field order from reflection is not guaranteed, so
			// this pairing depends on it.
			if (ribbonPage.Ribbon == null)
			{
				if (string.IsNullOrEmpty(currentRibbon)) continue;
			}
			else
			{
				currentRibbon = ribbonPage.Ribbon.Name;
			}

			// Pages are always reported as enabled; only their visibility comes from the page.
			var currentControl = new WinFormControlBaseData(control.FindFormName())
			{
				Name = ribbonPage.Name,
				Enabled = true,
				Text = ribbonPage.Text,
				Visible = ribbonPage.Visible,
				Parent = currentRibbon,
				Type = ribbonPage.GetType().FullName
			};

			var formName = control.FindFormName();
			foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups)
			{
				var currentGroupControl = new WinFormControlBaseData(formName)
				{
					Name = ribbonPageGroup.Name,
					Text = ribbonPageGroup.Text,
					Enabled = true,
					Visible = ribbonPageGroup.Visible,
					Parent = ribbonPage.PageInfo == null ? ribbonPage.Name : ribbonPage.PageInfo.Page.Name,
					Type = ribbonPageGroup.GetType().FullName
				};

				currentControl.AutomationControls.Add(currentGroupControl);

				foreach (BarItemLink itemLink in ribbonPageGroup.ItemLinks)
				{
					var autoControlBaseData = new WinFormControlBaseData(formName)
					{
						Name = itemLink.Item.Name,
						Text = itemLink.Caption,
						Visible = itemLink.Visible,
						Enabled = itemLink.Enabled,
						Parent = ribbonPageGroup.Name,
						Type = itemLink.GetType().FullName
					};

					// The type check is exact, so only a BarSubItemLink itself is expanded, and
					// only one level deep; its children are not searched further.
					if (itemLink.GetType() == typeof(BarSubItemLink))
					{
						var subItemLink = (BarSubItemLink)itemLink;
						foreach (BarItemLink subSubItemLink in subItemLink.Item.ItemLinks)
						{
							var autoControlBaseData2 = new WinFormControlBaseData(formName)
							{
								Name = subSubItemLink.Item.Name,
								Text = subSubItemLink.Caption,
								Visible = subSubItemLink.Visible,
								Enabled = subSubItemLink.Enabled,
								Parent = itemLink.Item.Name,
								Type = subSubItemLink.GetType().FullName
							};

							autoControlBaseData.AutomationControls.Add(autoControlBaseData2);
						}
					}

					currentGroupControl.AutomationControls.Add(autoControlBaseData);
				}
			}
			// The page node is added only after all its groups and items have been attached.
			autControlBase.AutomationControls.Add(currentControl);
		}
	}

}

/*
 * Records the inner items of DevExpress WinForms controls as trees of WinFormControlBaseData, and
 * later replays left clicks, double clicks, tab selections and node selections on them.
 * FillControl maps a live control's runtime type name onto EnumDevXControls. It then walks
 * ribbons, nav bars, layout groups, docked bars and combo lists, adding child records whose Name
 * and Parent let the click methods find the same items again. The click entry points parse a type
 * name, use the static dictionaries to pick a handler family, and switch on the exact type to pick
 * the handler. Handlers find the live object by a recursive control search, by reflection over the
 * parent's non-public fields, or by walking item links, and apply UI changes through SafeInvoke or
 * SafeInvokeAsync. Several walkers give unnamed items generated names built the same way when
 * recording and when clicking, so both sides agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonControlsPlugin;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Plugins;
using AlraLio.Common.Contracts;
using AlraLio.WinForms;
using AlraLio.WinForms.Actions;


namespace DevXControlsPlugin
{
	/// <summary>
	/// Registers this class with AlraLio for controls in the namespace below. The enums and
	/// dictionaries that follow drive all dispatch.
	/// </summary>
	[AlraLioPlugin(Namespace = DefaultNamespaceForCustomControls)]
	public class DevXControls : IAlraLioControlInfo, IAlraLioControlLeftClick , IAlraLioControlDoubleLeftClick
	{
		#region Properties

		/// <summary>
		/// Serves both as the namespace the plugin attribute registers for and as the prefix of the
		/// type string FillComboBoxEdit gives each combo entry, which reads
		/// DevExpress.DevExpressAutComboBoxItem.
		/// </summary>
		public const string DefaultNamespaceForCustomControls = "DevExpress";

		/// <summary>
		/// Members are matched case-insensitively, by name, against a control's runtime type name
		/// or a recorded type name. None, the zero value, is what FillControl falls back to. A new
		/// member does nothing until the switch that its dictionary list leads to has a case for
		/// it. If it is left out of every list, the default lookup sends it to PerformClick.
		/// </summary>
		public enum EnumDevXControls
		{
			None,
			BarDockControl,
			BarItemLink,
			BarButtonItemLink,
			BarSubItemLink,
			TextBoxMaskBox,
			HScrollBar,
			VScrollBar,
			PictureEdit,
			SimpleButton,
			PopupControlContainer,
			VTLScrollBar,
			HTLScrollBar,
			DPILabel,
			FakeFocusContainer,
			LabelControl,
			XtraScrollableControl,
			GroupControl,
			GridColumn,
			LayoutControl,
			CheckButton,
			PanelControl,
			NavBarControl,
			NavBarItemLink,
			ControlContainer,
			DockPanel,
			HCrkScrollBar,
			VCrkScrollBar,
			GridControl,
			XtraTabPage,
			XtraTabControl,
			AutoHideContainer,
			RibbonControl,
			RibbonStatusBar,
			RibbonPage,
			RibbonPageGroup,
			MemoEdit,
			ComboBoxEdit,
			TreeList,
			TreeListNode,
			GridControlCell,
			DevExpressAutComboBoxItem,
			GridControlNavigator,
			PrintPreviewRibbonPage,
			CalcEdit,
			LayoutControlGroup,
			DockedBarControl,
			RichEditControl,
		}

		/// <summary>
		/// Keys of the two routing dictionaries, each naming the handler family a control type is
		/// sent to. OnDoubleClick is used only by the double-click dictionary, and the two
		/// LeftClick overloads treat Focus and SelectTab differently.
		/// </summary>
		public enum DevXMethodName
		{
			PerformClick,
			Focus,
			SelectTab,
			OnDoubleClick,
			Select,
		}

		/// <summary>
		/// Lookups scan every list with FirstOrDefault, so a type placed in two lists goes to
		/// whichever entry enumerates first, and a type in no list is treated as PerformClick.
		/// GridControlCell and TreeListNode also appear in the double-click dictionary, which is a
		/// separate map, so the two do not conflict.
		/// </summary>
		private static readonly Dictionary<DevXMethodName,List<EnumDevXControls>> DictionaryControlLeftClick = new Dictionary<DevXMethodName, List<EnumDevXControls>>
		{
			{
				DevXMethodName.PerformClick,
				new List<EnumDevXControls>
				{
					#region PerformClick
					EnumDevXControls.BarItemLink,
					EnumDevXControls.BarButtonItemLink,
					EnumDevXControls.BarSubItemLink,
					EnumDevXControls.RibbonPageGroup,
					EnumDevXControls.SimpleButton,
					EnumDevXControls.ComboBoxEdit,
					EnumDevXControls.DevExpressAutComboBoxItem,
					EnumDevXControls.NavBarItemLink,
					EnumDevXControls.GridColumn,
					EnumDevXControls.GridControlCell,
					EnumDevXControls.CalcEdit,
					EnumDevXControls.LayoutControlGroup,
					EnumDevXControls.AutoHideContainer,
					EnumDevXControls.DockPanel,
					EnumDevXControls.PanelControl,
					#endregion
				}
			},
			{
				DevXMethodName.Focus,
				new List<EnumDevXControls>
				{
					#region Focus
					EnumDevXControls.TextBoxMaskBox,
					#endregion
				}
			},
			{
				DevXMethodName.SelectTab,
				new List<EnumDevXControls>
				{
					#region Select Tab
					EnumDevXControls.RibbonPage,
					EnumDevXControls.PrintPreviewRibbonPage,
					#endregion
				}
			},
			{
				DevXMethodName.Select,
				new List<EnumDevXControls>
				{
					#region Select
					EnumDevXControls.TreeListNode,
					#endregion
				}
			}
		};

		/// <summary>
		/// Double-click routing works the same way. A type missing here gets the default key
		/// PerformClick, which has no case in DoubleLeftClick and ends as ErrorNotImplemented.
		/// </summary>
		private static readonly Dictionary<DevXMethodName, List<EnumDevXControls>>
			DictionaryControlDoubleLeftClick = new Dictionary<DevXMethodName, List<EnumDevXControls>>
			{
				{
					DevXMethodName.OnDoubleClick,
					new List<EnumDevXControls>
					{
						#region
						EnumDevXControls.TreeListNode,
						EnumDevXControls.GridControlCell,
						#endregion
					}
				} 
			};
		#endregion

		#region IAlraLioControlInfo

		/// <summary>
		/// Replays a recorded left click. The recorded type name is parsed case-insensitively, the
		/// dictionary picks the handler family, and the handler receives the parent control plus
		/// the record so it can find the live item itself. For example, a record whose type name
		/// parses to RibbonPage goes to SelectTab and then RibbonPageSelectTab, while a name that
		/// fails to parse returns ErrorNotImplemented without touching any control.
		/// </summary>
		public WinFormActionResultBaseData LeftClick(Control controlParent, WinFormControlBaseData autControlBase)
		{
			#region Verificar se o tipo de controlo é comum e pertence à DevX
			if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumDevXControls devControlType)) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
			#endregion

			// When no list holds the type, metodo is the default pair and metodo.Key is
			// PerformClick. The type then reaches PerformClick's switch, whose default case
			// returns ErrorNotImplemented.
			var metodo = DictionaryControlLeftClick.FirstOrDefault(x => x.Value.Exists(y => y == devControlType));

			switch (metodo.Key)
			{
				#region PerformClick
				case DevXMethodName.PerformClick:
					return PerformClick(controlParent, autControlBase, devControlType);
				#endregion

				#region Focus
				// Focus has no data-based handler. It breaks out to the ErrorNotImplemented
				// return below.
				case DevXMethodName.Focus:
					break;
				#endregion

				#region Select Tab
				case DevXMethodName.SelectTab:
					return SelectTab(controlParent, autControlBase, devControlType);
					#endregion

				#region Select
				case DevXMethodName.Select:
					return Select(controlParent, autControlBase, devControlType);
					#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}

		/// <summary>
		/// Acts on a live control instead of a record, so the control's own runtime type name is
		/// parsed. Under the default-key rule, types in no list, such as XtraTabPage and
		/// RichEditControl, still reach PerformClick(control). Types routed to SelectTab or Select,
		/// such as RibbonPage and TreeListNode, end as ErrorNotImplemented here.
		/// </summary>
		public WinFormActionResultBaseData LeftClick(Control control)
		{
			#region Verificar se o tipo de controlo è comum e pertence à DevX
			if (!Enum.TryParse(control.GetType().Name, true, out EnumDevXControls devControlType)) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
			#endregion

			var metodo = DictionaryControlLeftClick.FirstOrDefault(x => x.Value.Exists(y => y == devControlType));

			switch (metodo.Key)
			{
				#region PerformClick
				case DevXMethodName.PerformClick:
					return PerformClick(control, devControlType);
					#endregion

				#region Focus
				case DevXMethodName.Focus:
					// TextBoxMaskBox is the only type in the Focus list, and only this overload
					// acts on it, by passing the live control to AlraLioClick.Focus.
					return AlraLioClick.Focus(control);
					#endregion

				#region Select Tab
				case DevXMethodName.SelectTab:
					// RibbonPage and PrintPreviewRibbonPage are selected only by the record-based
					// overload; here they fall through to the trailing ErrorNotImplemented.
					break;
				#endregion


				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}

		/// <summary>
		/// Follows the same parse-and-route steps as the record-based LeftClick, but against the
		/// double-click dictionary. Only TreeListNode and GridControlCell reach OnDoubleClick,
		/// which hands both to CommonControls.
		/// </summary>
		public WinFormActionResultBaseData DoubleLeftClick(Control controlParent, WinFormControlBaseData autControlBase)
		{
			#region Verificar se o tipo de controlo é comum e pertence à DevX
			if (!Enum.TryParse(autControlBase.GetTypeName(), true, out EnumDevXControls devControlType)) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
			#endregion

			var metodo = DictionaryControlDoubleLeftClick.FirstOrDefault(x => x.Value.Exists(y => y == devControlType));

			switch (metodo.Key)
			{
				#region OnDoubleClick
				case DevXMethodName.OnDoubleClick:
					return OnDoubleClick(controlParent, autControlBase, devControlType);
					#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}
		}

		/// <summary>
		/// Double clicks on a live control are not handled here: every call returns
		/// ErrorNotImplemented.
		/// </summary>
		public WinFormActionResultBaseData DoubleLeftClick(Control control)
		{
			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}

		/// <summary>
		/// Adds the inner items of a live control to autControlBase.AutomationControls, choosing
		/// the walker from the control's runtime type name. A type that does not parse becomes None
		/// and, like GridControlNavigator, adds nothing. TreeList and GridControl are filled by
		/// CommonControls, and the grid call also receives the GridControlCell member name.
		/// </summary>
		public void FillControl(Control control, WinFormControlBaseData autControlBase)
		{
			#region Check and transform Type to EnumDevX

			if (!Enum.TryParse(control.GetType().Name, true, out EnumDevXControls devControlType))
				devControlType = EnumDevXControls.None;

			#endregion

			#region Check the autControlBase type

			switch (devControlType)
			{
				#region Fill RibbonControl
				case EnumDevXControls.RibbonControl:
					FillRibbonControl(control, autControlBase);
					break;
					#endregion

				#region Fill ComboBoxEdit
				case EnumDevXControls.ComboBoxEdit:
					FillComboBoxEdit(control, autControlBase);
					break;
					#endregion

				#region Fill TreeList
				case EnumDevXControls.TreeList:
					CommonControls.FillTreeList((TreeList) control, autControlBase);
					break;
					#endregion

				#region FillNavBar
				case EnumDevXControls.NavBarControl:
					FillNavBarControl(control, autControlBase);
					break;
					#endregion

				#region Fill Grid Control
				case EnumDevXControls.GridControl:
					CommonControls.FillGridControl(control, autControlBase, EnumDevXControls.GridControlCell.ToString());
					break;
					#endregion

				#region Fill Grid Control Navigator

				case EnumDevXControls.GridControlNavigator:
					break;
					#endregion

				#region Fill Layout Control
				case EnumDevXControls.LayoutControl:
					FillLayoutControl(control, autControlBase);
					break;
					#endregion

				#region Fill Docked Bar Control
				case EnumDevXControls.DockedBarControl:
					FillDockedBarControl(control, autControlBase);
					break;
					#endregion
			}

			#endregion
		}

		#region FillDockedBarControl
		/// <summary>
		/// Records only the links of the docked bar's Bar whose exact type is BarButtonItemLink, as
		/// flat children whose Parent is the bar control's name. BarButtonItemClick later finds
		/// them with the same filter and Item.Name. Links of other types, such as sub-item links,
		/// get no record here.
		/// </summary>
		private void FillDockedBarControl(Control control, WinFormControlBaseData autControlBase)
		{
			DockedBarControl dockedBar = (DockedBarControl) control;

			foreach (var itemLink in dockedBar.Bar.ItemLinks.Where(x => x.GetType() == typeof(BarButtonItemLink)))
			{
				autControlBase.AutomationControls.Add(new WinFormControlBaseData(control.FindFormName())
				{
					Name = itemLink.Item.Name,
					Text = itemLink.Caption,
					Visible = itemLink.Visible,
					Enabled = itemLink.Enabled,
					Parent = dockedBar.Name,
					Type = itemLink.GetType().FullName
				});
			}
		}
		#endregion

		#region FillLayoutControl

		/// <summary>
		/// Starts the layout walk at the layout control's Items. FillLayout picks the overload by
		/// runtime type, and groups and tabbed groups recurse, so the records nest the way the
		/// layout does.
		/// </summary>
		private void FillLayoutControl(Control control, WinFormControlBaseData autControlBase)
		{
			LayoutControl layout = (LayoutControl) control;

			foreach (var item in layout.Items)
			{
				FillLayout(item, autControlBase);
			}
		}

		/// <summary>
		/// Records a group and nests its items under it before attaching it to autControlBase.
		/// Parent takes TabbedGroupParentName when that is set, else the name of the group's
		/// Parent, else an empty string. LayoutControlGroupClick uses this Parent to find a
		/// TabbedControlGroup and switch it to this group's tab.
		/// </summary>
		private void FillLayoutControl(LayoutControlGroup layoutGroup, WinFormControlBaseData autControlBase)
		{
			WinFormControlBaseData layout = new WinFormControlBaseData(autControlBase.OnFormName)
			{
				Name = layoutGroup.Name,
				Enabled = layoutGroup.Enabled,
				Text = layoutGroup.Text,
				Type = layoutGroup.GetType().FullName,
				Parent = string.IsNullOrEmpty(layoutGroup.TabbedGroupParentName) ? layoutGroup.Parent == null ? string.Empty : layoutGroup.Parent.Name : layoutGroup.TabbedGroupParentName,
				Visible = layoutGroup.Visible,
				Size = layoutGroup.Size,
				Location = layoutGroup.Location
			};


			// Children are filled into the new record rather than into autControlBase, which keeps
			// the record tree in step with the group tree.
			foreach (var item in layoutGroup.Items)
			{
				FillLayout(item, layout);
			}

			autControlBase.AutomationControls.Add(layout);
		}

		/// <summary>
		/// Records a tabbed group with Enabled forced to true. Each of its TabPages goes through
		/// FillLayout like any other item, so the pages nest under this record.
		/// </summary>
		private void FillLayoutControl(TabbedControlGroup tabbedControl, WinFormControlBaseData autControlBase)
		{
			WinFormControlBaseData layout = new WinFormControlBaseData(autControlBase.OnFormName)
			{
				Name = tabbedControl.Name,
				Enabled = true,
				Text = tabbedControl.Text,
				Type = tabbedControl.GetType().FullName,
				Parent = tabbedControl.ParentName,
				Visible = tabbedControl.Visible,
				Size = tabbedControl.Size,
				Location = tabbedControl.Location
			};

			foreach (var item in tabbedControl.TabPages)
			{
				FillLayout(item, layout);
			}

			autControlBase.AutomationControls.Add(layout);
		}

		/// <summary>
		/// Leaf items are recorded with Enabled forced to true and get no children.
		/// </summary>
		private void FillLayoutControl(LayoutControlItem layoutControlItem, WinFormControlBaseData autControlBase)
		{
			WinFormControlBaseData layout = new WinFormControlBaseData(autControlBase.OnFormName)
			{
				Name = layoutControlItem.Name,
				Enabled = true,
				Text = layoutControlItem.Text,
				Type = layoutControlItem.GetType().FullName,
				Parent = layoutControlItem.ParentName,
				Visible = layoutControlItem.Visible,
				Size = layoutControlItem.Size,
				Location = layoutControlItem.Location
			};

			autControlBase.AutomationControls.Add(layout);
		}

		/// <summary>
		/// Dispatches on the exact runtime type, so subclasses of these three types and any other
		/// item kinds are skipped without a record.
		/// </summary>
		private void FillLayout(object item, WinFormControlBaseData autControlBase)
		{
			var type = item.GetType();

			if (type == typeof(LayoutControlGroup)) FillLayoutControl((LayoutControlGroup) item, autControlBase);
			if (type == typeof(TabbedControlGroup)) FillLayoutControl((TabbedControlGroup) item, autControlBase);
			if (type == typeof(LayoutControlItem)) FillLayoutControl((LayoutControlItem) item, autControlBase);
		}

		#endregion

		#region FillRibbonControl

		/// <summary>
		/// Builds the ribbon's records in three passes, in this order: quick toolbar links, then
		/// pages with their groups and links, then the application menu. Each pass appends its
		/// top-level records directly to autControlBase.
		/// </summary>
		private void FillRibbonControl(Control control, WinFormControlBaseData autControlBase)
		{
			RibbonControl ribbonControl = (RibbonControl) control;

			FillQuickToolbarItemLinks(ribbonControl, autControlBase);

			FillRibbonPages(ribbonControl, autControlBase);

			FillApplicationMenu(ribbonControl, autControlBase);
		}
		#region FillApplicationMenu

		/// <summary>
		/// Only an ApplicationMenu of that exact type is recorded; any other drop-down control, or
		/// none, leaves autControlBase unchanged. The menu becomes one record whose children are
		/// its links, and each BarSubItemLink gets one level of sub-item children. Names go through
		/// GetApropriatedItemName, the helper BarItemClick also uses on the application menu, so
		/// unnamed links are matched by the same derived name.
		/// </summary>
		private void FillApplicationMenu(RibbonControl ribbonControl, WinFormControlBaseData autControlBase)
		{
			var applicationMenu = ribbonControl.ApplicationButtonDropDownControl;

			if (applicationMenu == null) return;

			var formName = ribbonControl.FindFormName();

			if (applicationMenu.GetType() == typeof(ApplicationMenu))
			{
				ApplicationMenu popUpMenu = (ApplicationMenu) applicationMenu;

				WinFormControlBaseData autPopUpMenu = new WinFormControlBaseData(formName)
				{
					Name = popUpMenu.Name,
					Text = popUpMenu.MenuCaption,
					Visible = popUpMenu.Visible,
					Enabled = true,
					Parent = ribbonControl.Name,
					Type = popUpMenu.GetType().FullName
				};

				foreach (BarItemLink itemLink in popUpMenu.ItemLinks)
				{
					WinFormControlBaseData autItemLink = new WinFormControlBaseData(formName)
					{
						Name = GetApropriatedItemName(itemLink.Item.Name, itemLink.Caption),
						Text = itemLink.Caption,
						Visible = itemLink.Visible,
						Enabled = itemLink.Enabled,
						Parent = popUpMenu.Name,
						Type = itemLink.GetType().FullName
					};

					if (itemLink.GetType() == typeof(BarSubItemLink))
					{
						BarSubItemLink barSubItemLink = (BarSubItemLink) itemLink;

						foreach (BarItemLink itemSub in barSubItemLink.Item.ItemLinks)
						{
							WinFormControlBaseData autSubItemLink = new WinFormControlBaseData(formName)
							{
								Name = GetApropriatedItemName(itemSub.Item.Name, itemSub.Caption),
								Text = itemSub.Caption,
								Visible = itemSub.Visible,
								Enabled = itemSub.Enabled,
								Parent = itemLink.Item.Name,
								Type = itemSub.GetType().FullName
							};

							autItemLink.AutomationControls.Add(autSubItemLink);
						}
					}

					autPopUpMenu.AutomationControls.Add(autItemLink);
				}

				autControlBase.AutomationControls.Add(autPopUpMenu);
			}
		}

		/// <summary>
		/// Falls back to the caption with spaces removed when the item has no name. For example, an
		/// unnamed item captioned Save As becomes SaveAs. With an empty name and a null caption,
		/// the Replace call throws.
		/// </summary>
		private string GetApropriatedItemName(string name, string caption)
		{
			return string.IsNullOrEmpty(name) ? caption.Replace(" ", string.Empty) : name;
		}
		#endregion
		/// <summary>
		/// Walks the pages of MergedCategories.TotalCategory and builds a record tree of page,
		/// group and link. Under each link it adds nested sub-item links through GetSubItemLink and
		/// drop-down button links through GetSubBarButtonItemLink.
		/// </summary>
		private void FillRibbonPages(RibbonControl ribbonControl, WinFormControlBaseData autControlBase)
		{
			var formName = ribbonControl.FindFormName();

			foreach (RibbonPage ribbonPage in ribbonControl.MergedCategories.TotalCategory.Pages)
			{
				#region Verificar se é uma RibbonPage
				WinFormControlBaseData autRibbonPage = new WinFormControlBaseData(formName)
				{
					Name = ribbonPage.Name,
					Enabled = true,
					Text = ribbonPage.Text,
					Visible = ribbonPage.Visible,
					Parent = ribbonControl.Name,
					Type = ribbonPage.GetType().FullName
				};
				#endregion


				foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups)
				{
					#region Verificar se é uma RibbonPageGroup
					WinFormControlBaseData autRibbonPageGroup = new WinFormControlBaseData(formName)
					{
						Name = ribbonPageGroup.Name,
						Text = ribbonPageGroup.Text,
						Enabled = true,
						Visible = ribbonPageGroup.Visible,
						Parent = ribbonPage.PageInfo == null ? ribbonPage.Name : ribbonPage.PageInfo.Page.Name,
						Type = ribbonPageGroup.GetType().FullName
					};

					autRibbonPage.AutomationControls.Add(autRibbonPageGroup);
					#endregion

					foreach (BarItemLink itemLink in ribbonPageGroup.ItemLinks)
					{
						#region Verificar se é um BarItemLink
						WinFormControlBaseData autItemLink = new WinFormControlBaseData(formName)
						{
							Name = itemLink.Item.Name,
							Text = itemLink.Caption,
							Visible = itemLink.Visible,
							Enabled = itemLink.Enabled,
							Parent = ribbonPageGroup.Name,
							Type = itemLink.GetType().FullName
						};
						#endregion

						#region Verificar se é BarSubItemLink
						if (itemLink.GetType() == typeof(BarSubItemLink))
						{
							BarSubItemLink barSubItemLink = (BarSubItemLink) itemLink;

							foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
							{
								GetSubItemLink(autItemLink, barItemLink, formName);
							}
						}
						#endregion

						#region Verificar se é BarButtonItemLink
						// Tested separately from the sub-item check above, so a BarButtonItemLink
						// also gets the buttons of its PopupMenu drop-down as children.
						var barButtonItemLink = itemLink as BarButtonItemLink;

						if (barButtonItemLink != null)
						{
							GetSubBarButtonItemLink(barButtonItemLink, autItemLink, formName);
						}
						#endregion

						autRibbonPageGroup.AutomationControls.Add(autItemLink);
					}
				}

				autControlBase.AutomationControls.Add(autRibbonPage);
			}
		}

		/// <summary>
		/// Recurses through PopupMenu drop-downs. Each BarButtonItemLink in the menu becomes a
		/// child record whose Parent is the owning button's item name, and its own drop-down is
		/// walked in turn. Drop-downs that are not PopupMenu, and links of other types, are
		/// skipped. GetBarButtonItemLinkClick searches the same shape when a click is replayed.
		/// </summary>
		private void GetSubBarButtonItemLink(BarButtonItemLink barButtonItemLink,
			WinFormControlBaseData winFormControlBaseData, string formName)
		{
			if (barButtonItemLink.Item.DropDownControl != null)
			{
				var popUpMenu = barButtonItemLink.Item.DropDownControl as PopupMenu;

				if (popUpMenu == null) return;

				foreach (var itemLink in popUpMenu.ItemLinks)
				{
					if (!(itemLink is BarButtonItemLink)) continue;

					BarButtonItemLink buttonItemLink = (BarButtonItemLink) itemLink;

					WinFormControlBaseData autItemLink = new WinFormControlBaseData(formName)
					{
						Name = buttonItemLink.Item.Name,
						Text = buttonItemLink.Caption,
						Visible = buttonItemLink.Visible,
						Enabled = buttonItemLink.Enabled,
						Parent = barButtonItemLink.Item.Name,
						Type = buttonItemLink.GetType().FullName
					};

					GetSubBarButtonItemLink(buttonItemLink, autItemLink, formName);

					winFormControlBaseData.AutomationControls.Add(autItemLink);
				}
			}
		}

		/// <summary>
		/// Records itemLink under autItemLink. When the link is a BarSubItemLink, the method
		/// recurses, so sub-menus of any depth become nested records.
		/// </summary>
		private void GetSubItemLink(WinFormControlBaseData autItemLink, BarItemLink itemLink, string formName)
		{
			#region Adicionar itemLink

			WinFormControlBaseData autSubItemLink = new WinFormControlBaseData(formName)
			{
				Name = itemLink.Item.Name,
				Text = itemLink.Caption,
				Visible = itemLink.Visible,
				Enabled = itemLink.Enabled,
				Parent = itemLink.Item.Name,
				Type = itemLink.GetType().FullName
			};

			autItemLink.AutomationControls.Add(autSubItemLink);

			#endregion

			#region Verificar se é um SubItemLink

			if (itemLink.GetType() == typeof(BarSubItemLink))
			{
				BarSubItemLink barSubItemLink = (BarSubItemLink) itemLink;

				foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
				{
					GetSubItemLink(autSubItemLink, barItemLink, formName);
				}
			}

			#endregion
		}

		#region FillQuickToolbarItemLinks

		/// <summary>
		/// Records the quick access toolbar links with Visible forced to true. An unnamed child of
		/// a BarSubItemLink gets a generated name: the parent item's name, an underscore, and the
		/// caption without spaces. That name is written back onto the live item, and IsFakeName is
		/// set on the record. For example, an unnamed child captioned Export Pdf under qatMore
		/// becomes qatMore_ExportPdf. BarItemClick builds the same name, so the two match whichever
		/// runs first.
		/// </summary>
		private void FillQuickToolbarItemLinks(RibbonControl ribbonControl, WinFormControlBaseData autControlBase)
		{
			var formName = ribbonControl.FindFormName();

			foreach (BarItemLink quickToolbarItemLink in ribbonControl.QuickToolbarItemLinks)
			{
				WinFormControlBaseData autQuickToolbarItemLink = new WinFormControlBaseData(formName)
				{
					Name = quickToolbarItemLink.Item.Name,
					Text = quickToolbarItemLink.Caption,
					Visible = true,
					Enabled = quickToolbarItemLink.Enabled,
					Parent = ribbonControl.Name,
					Type = quickToolbarItemLink.GetType().FullName
				};

				if (quickToolbarItemLink.GetType() == typeof(BarSubItemLink))
				{
					BarSubItemLink barSubItemLink = (BarSubItemLink) quickToolbarItemLink;

					foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
					{
						// True when the item already has a name, in which case the live name is
						// kept as it is.
						bool isNotFakeName = !string.IsNullOrEmpty(barItemLink.Item.Name);
						string name = isNotFakeName ? barItemLink.Item.Name : quickToolbarItemLink.Item.Name + "_" + barItemLink.Caption.Replace(" ", string.Empty);
						// Writing the name back lets later lookups by Item.Name, such as those in
						// BarItemClick, find this item directly.
						if (!isNotFakeName) barItemLink.Item.Name = name;

						WinFormControlBaseData autBarItemLink = new WinFormControlBaseData(formName)
						{
							Name = name,
							Text = barItemLink.Caption,
							Visible = barItemLink.Visible,
							Enabled = barItemLink.Enabled,
							Parent = quickToolbarItemLink.Item.Name,
							Type = barItemLink.GetType().FullName,
							IsFakeName = !isNotFakeName
						};

						autQuickToolbarItemLink.AutomationControls.Add(autBarItemLink);
					}
				}

				autControlBase.AutomationControls.Add(autQuickToolbarItemLink);
			}
		}

		#endregion
		#endregion
		#region FillNavBarControl
		/// <summary>
		/// Records each group with its item links as children. An unnamed link is named after its
		/// group, followed by an underscore and a counter that advances only on unnamed links. For
		/// example, a group navMain holding one named link and then two unnamed ones yields
		/// navMain_0 and navMain_1. These names are not written back; NavBarItemLinkClick rebuilds
		/// them with the same counting.
		/// </summary>
		private void FillNavBarControl(Control control, WinFormControlBaseData autControlBase)
		{
			var formName = control.FindFormName();

			NavBarControl navBar = (NavBarControl) control;

			foreach (NavBarGroup group in navBar.Groups)
			{
				#region Verificar se é um grupo

				WinFormControlBaseData autGroup = new WinFormControlBaseData(formName)
				{
					Enabled = group.Expanded,
					IsFakeName = false,
					Name = group.Name,
					Text = group.Caption,
					Type = group.GetType().FullName,
					Parent = navBar.Name,
					Visible = group.Visible
				};

				#endregion

				#region Fill ItemLinks

				// The counter restarts for each group, so each generated name carries its own
				// group's prefix.
				int count = 0;
				foreach (NavBarItemLink itemLink in group.ItemLinks)
				{
					string namelink;
					#region Caso Name seja null ou empty, colocar um name sequencial
					if (!string.IsNullOrEmpty(itemLink.Item.Name))
						namelink = itemLink.Item.Name;
					else
					{
						namelink = autGroup.Name + "_" + count;
						count++;
					}
					#endregion

					#region Ver se é um itemLink
					WinFormControlBaseData autLink = new WinFormControlBaseData(formName)
					{
						Enabled = itemLink.Enabled,
						IsFakeName = string.IsNullOrEmpty(itemLink.Item.Name),
						Name = namelink,
						Text = itemLink.Caption,
						Type = itemLink.GetType().FullName,
						Parent = autGroup.Parent,
						Visible = itemLink.Visible
					};
					#endregion

					autGroup.AutomationControls.Add(autLink);
				}

				#endregion

				autControlBase.AutomationControls.Add(autGroup);
			}
		}
		#endregion

		#region FillComboBoxEdit

		/// <summary>
		/// Records each entry in Properties.Items as a ComboBoxItemData built from the combo's
		/// name, the entry's ToString text and its zero-based position. For entries Red and Green,
		/// the records get indexes 0 and 1. ComboBoxEditItemClick compares entry text with the
		/// record's Name and otherwise uses its Index.
		/// </summary>
		private void FillComboBoxEdit(Control control, WinFormControlBaseData autControlBase)
		{
			ComboBoxEdit comboBoxEdit = (ComboBoxEdit) control;

			int index = 0;
			foreach (var item in comboBoxEdit.Properties.Items)
			{
				ComboBoxItemData autComboBoxItem = ComboBoxItemData.GetNewAutComboBoxItem(comboBoxEdit.Name, item.ToString(), index,$"{DefaultNamespaceForCustomControls}.{EnumDevXControls.DevExpressAutComboBoxItem}");
				autComboBoxItem.OnFormName = control.FindFormName();
				autControlBase.AutomationControls.Add(autComboBoxItem);

				index++;
			}
		}

		#endregion
		#endregion

		#region Common Controls

		#region SelectTab
		/// <summary>
		/// Routes tab selection for the two ribbon page types. None breaks to the trailing
		/// ErrorNotImplemented, and other types get it from the default case.
		/// </summary>
		private WinFormActionResultBaseData SelectTab(Control controlParent, WinFormControlBaseData autTabPage,
			EnumDevXControls devControlType)
		{
			#region Verificar o Tipo de Evento

			switch (devControlType)
			{
				#region None
				case EnumDevXControls.None:
					break;
				#endregion

				#region RibbonPage
				case EnumDevXControls.RibbonPage:
					return RibbonPageSelectTab(controlParent, autTabPage);
				#endregion

				#region PrintPreviewRibbonPage
				case EnumDevXControls.PrintPreviewRibbonPage:
					return PrintPreviewRibbonPageSelectTab(controlParent, autTabPage);
					#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			#endregion

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}

		#region PrintPreviewRibbonPageSelectTab
		/// <summary>
		/// Finds the control named by the record's Parent anywhere below controlParent, treats the
		/// first match as the RibbonControl, and selects the page whose Name equals the record's
		/// Name. The selection is queued with SafeInvokeAsync, and SuccessLeftClick is returned
		/// whether or not a page matched. If the first match is not a RibbonControl, the cast
		/// throws and the catch returns ErrorLeftClick.
		/// </summary>
		private WinFormActionResultBaseData PrintPreviewRibbonPageSelectTab(Control controlParent,
			WinFormControlBaseData autTabPage)
		{
			WinFormActionResultBaseData result;
			var searchedFieldInfo = controlParent.Controls.Find(autTabPage.Parent, true);

			if (!searchedFieldInfo.Any())
				return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

			try
			{
				RibbonControl ribbon = (RibbonControl) searchedFieldInfo[0];

				foreach (RibbonPage page in ribbon.Pages)
				{
					if (!page.Name.Equals(autTabPage.Name)) continue;

					ribbon.SafeInvokeAsync(c => { ribbon.SelectedPage = page; });
					break;
				}

				result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}

			return result;
		}

		#endregion

		#region RibbonPageSelectTab

		/// <summary>
		/// Finds the page by reflection over the parent's non-public instance fields, in one of
		/// three ways. The two texts tested first are served from the first RibbonPageCategory
		/// field. Otherwise a RibbonPage field named like the record is used. If there is none, the
		/// control named by Parent is scanned for RibbonPage fields, and its ribbon selects the
		/// merged page whose key is the record's Text.
		/// </summary>
		private WinFormActionResultBaseData RibbonPageSelectTab(Control controlParent, WinFormControlBaseData autTabPage)
		{
			// With these flags, GetMembers returns the non-public instance members visible on the
			// runtime type; private fields declared on base classes are not among them. Because of
			// the Field filter, the later casts to FieldInfo hold.
			var ifMemberInfo = controlParent.GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(x => x.MemberType == MemberTypes.Field);

			FieldInfo fieldInfo;

			// The two texts are compared exactly, including case and accents, against the record's
			// Text.
			if (autTabPage.Text == "Gestão" || autTabPage.Text == "Ambiente")
			{
				var valor = ifMemberInfo.FirstOrDefault(x => ((FieldInfo) x).FieldType == typeof(RibbonPageCategory));

                FieldInfo rpCFi = (FieldInfo)valor;

                RibbonPageCategory rpC = (RibbonPageCategory)rpCFi.GetValue(controlParent);

				if (autTabPage.Text == "Gestão")
				{
                    // The first text takes position 0 of the category's pages and the second takes
                    // position 1, so the page order inside that category decides which page each
                    // text selects.
                    RibbonPage gestao = rpC.Pages.ToArray()[0];
                    controlParent.SafeInvokeAsync(x => rpC.Ribbon.SelectedPage = gestao);
				}

				if (autTabPage.Text == "Ambiente")
				{
                    RibbonPage ambiente = rpC.Pages.ToArray()[1];
                    controlParent.SafeInvokeAsync(x => rpC.Ribbon.SelectedPage = ambiente);
				}

				return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
 			else
			{
				// The field name must equal the record's Name exactly, which finds pages declared
				// as fields on the parent itself.
				fieldInfo = (FieldInfo) ifMemberInfo.FirstOrDefault(x => ((FieldInfo) x).FieldType == typeof(RibbonPage) && ((FieldInfo) x).Name.Equals(autTabPage.Name));

				#region Other Pages

				// Covers pages owned by another control: the control named by the record's Parent
				// is searched recursively, and its own RibbonPage fields are scanned.
				if (fieldInfo == null)
				{
					var fi = controlParent.Controls.Find(autTabPage.Parent, true);
                    if (fi.Any())
                    {
						ifMemberInfo = fi[0].GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Instance)
							.Where(x => x.MemberType == MemberTypes.Field);

						var memberInfos = ifMemberInfo.Where(x => ((FieldInfo) x).FieldType == typeof (RibbonPage))
							.ToArray();

						if (!memberInfos.Any()) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

						RibbonPage ribbonPageParent = null;

						// Stops at the first field whose page belongs to a ribbon; for example, a
						// detached page followed by an attached one stops at the second. If no
						// page is attached, ribbonPageParent keeps the last value read, and a
						// non-null page without a ribbon makes the check below throw, giving
						// ErrorLeftClick with the page text in the message.
						foreach (var m in memberInfos)
						{
							ribbonPageParent = (RibbonPage) ((FieldInfo) m).GetValue(fi[0]);
							if (ribbonPageParent != null && ribbonPageParent.Ribbon != null)
							{
								break;
							}
						}

                        // Null here means no field held an attached page and the last field read
                        // was empty.
                        if (ribbonPageParent == null)
                            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

						try
						{
							if (ribbonPageParent.Ribbon == null)
								throw new Exception("Ribbon " + autTabPage.Text + " não foi encontrada.");

                            // This branch uses the synchronous SafeInvoke, and the merged page is
                            // looked up by the record's Text rather than its Name.
                            ribbonPageParent.Ribbon.SafeInvoke(rb =>
                            {
                                rb.SelectedPage = rb.MergedPages[autTabPage.Text];
                            });

							return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
						}
						catch (Exception e)
						{
							return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
						}
					}
				}

				#endregion

				#region Local Pages

				// Also reached when the fallback found no control named Parent. fieldInfo is then
				// still null, GetValue throws, and the catch returns ErrorLeftClick.
				try
				{
					var ribbonPage = (RibbonPage)fieldInfo.GetValue(controlParent);
                    // The page read from the field is mapped to its merged copy by Text before it
                    // is selected.
                    controlParent.SafeInvokeAsync(x => ribbonPage.Ribbon.SelectedPage = ribbonPage.Ribbon.MergedPages[ribbonPage.Text]);

					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				}
				catch (Exception e)
				{
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
				}

				#endregion
			}
		}
		#endregion

		#endregion

		#region PerformClick
		/// <summary>
		/// Works on the live control passed in, so no lookup is needed. SimpleButton and
		/// RichEditControl go to AlraLioClick, ComboBoxEdit reports success without acting, and the
		/// other types toggle, focus or select the control. XtraTabPage and RichEditControl are in
		/// no dictionary list and reach this method through the default key.
		/// </summary>
		private WinFormActionResultBaseData PerformClick(Control control, EnumDevXControls devControlType)
		{
			#region Verificar o Tipo de Evento

			switch (devControlType)
			{
				#region None
				case EnumDevXControls.None:
					break;
				#endregion

				#region SimpleButton
				case EnumDevXControls.SimpleButton:
					return AlraLioClick.PerformClick(control);
				#endregion

				#region XtraTabPage
				case EnumDevXControls.XtraTabPage:
					return XtraTabPageClick((XtraTabPage)control);
				#endregion

				#region ComboBoxEdit
				case EnumDevXControls.ComboBoxEdit:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				#endregion

				#region CalcEdit
				case EnumDevXControls.CalcEdit:
					return CalcEditClick((CalcEdit)control);
					#endregion

				#region AutoHideContainer

				case EnumDevXControls.AutoHideContainer:
					return AutoHideContainerClick((AutoHideContainer) control);
					#endregion

				#region DockPanel
				case EnumDevXControls.DockPanel:
					return DockPanelClick((DockPanel) control);
					#endregion

				#region PanelControl
				case EnumDevXControls.PanelControl:
					return PanelControlClick((PanelControl) control);
					#endregion

				#region RichEditControl
				case EnumDevXControls.RichEditControl:
					return AlraLioClick.Focus(control);
                    #endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			#endregion

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}

		/// <summary>
		/// Focuses the editor directly on the calling thread, without SafeInvoke marshalling. An
		/// exception from Focus becomes ErrorLeftClick.
		/// </summary>
		private WinFormActionResultBaseData CalcEditClick(CalcEdit calcEdit)
		{
			try
			{
				calcEdit.Focus();
				return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}
		}
		/// <summary>
		/// Selects the page on its owning tab control. Off the UI thread (InvokeRequired), the
		/// selection is queued through the tab control; otherwise it is set at once. Both paths
		/// report SuccessLeftClick.
		/// </summary>
		private WinFormActionResultBaseData XtraTabPageClick(XtraTabPage xtraTabPage)
		{
			WinFormActionResultBaseData result;
			try
			{
				if (xtraTabPage.InvokeRequired)
					xtraTabPage.TabControl.SafeInvokeAsync(c => { xtraTabPage.TabControl.SelectedTabPage = xtraTabPage; });
				else
				{
					xtraTabPage.TabControl.SelectedTabPage = xtraTabPage;
				}
				result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}

			return result;
		}
		/// <summary>
		/// Record-based counterpart of PerformClick: each handler receives the parent control and
		/// the record and finds the live item by name. The casts to ComboBoxItemData,
		/// TableHeaderControlData and TableCellControlData assume the record was created as that
		/// subtype.
		/// </summary>
		private WinFormActionResultBaseData PerformClick (Control controlParent, WinFormControlBaseData autControlBase, EnumDevXControls devControlType)
		{

            #region Verificar o Tipo de Evento

			switch (devControlType)
			{
				#region None
				case EnumDevXControls.None:
					break;
				#endregion

				#region BarItemLink
				case EnumDevXControls.BarItemLink:
				case EnumDevXControls.BarButtonItemLink:
				case EnumDevXControls.BarSubItemLink:
					return BarItemClick(controlParent, autControlBase);
				#endregion

				#region SimpleButton
				case EnumDevXControls.SimpleButton:
					return SimpleButtonClick(controlParent, autControlBase);
				#endregion

				#region RibbonPageGroup
				// RibbonPageGroup and ComboBoxEdit clicks report success without acting on any
				// control.
				case EnumDevXControls.RibbonPageGroup:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				#endregion

				#region ComboBoxEdit

				case EnumDevXControls.ComboBoxEdit:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
					#endregion 

				#region DevExpressAutComboBoxItem
				case EnumDevXControls.DevExpressAutComboBoxItem:
					return ComboBoxEditItemClick(controlParent, (ComboBoxItemData) autControlBase);
					#endregion

				#region NavBarItemLink
				case EnumDevXControls.NavBarItemLink:
					return NavBarItemLinkClick(controlParent, autControlBase);
					#endregion

				#region Grid Controls
				case EnumDevXControls.GridColumn:
					return GridColumnClick(controlParent, (TableHeaderControlData) autControlBase);

				case EnumDevXControls.GridControlCell:
					return CommonControls.GridControlCellClick(controlParent, (TableCellControlData)autControlBase);
				#endregion

				#region LayoutControlGroup

				case EnumDevXControls.LayoutControlGroup:
					return LayoutControlGroupClick(controlParent, autControlBase);
					#endregion

				#region DockPanel

				case EnumDevXControls.DockPanel:
					return DockPanelClick(controlParent, autControlBase);
					#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			#endregion

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
        }

		/// <summary>
		/// Toggles the container inside the delegate passed to SafeInvokeAsync: a focused container
		/// is hidden and any other is shown. The result is built inside the delegate and returned
		/// through SafeInvokeAsync.
		/// </summary>
		private WinFormActionResultBaseData AutoHideContainerClick(AutoHideContainer autoHideContainer)
		{
			return autoHideContainer.SafeInvokeAsync(c =>
			{
				try
				{
					if (autoHideContainer.Focused)
						autoHideContainer.Hide();
					else
						autoHideContainer.Show();

					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				}
				catch (Exception e)
				{
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
				}
			});
		}

		/// <summary>
		/// A visible panel is hidden and a hidden one is shown, so two clicks restore the starting
		/// state.
		/// </summary>
		private WinFormActionResultBaseData PanelControlClick(PanelControl panelControl)
		{
			return panelControl.SafeInvokeAsync(c =>
			{
				try
				{
					if (panelControl.Visible)
					{
						panelControl.Hide();
					}
					else
					{
						panelControl.Show();
					}

					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				}
				catch (Exception e)
				{
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
				}
			});
		}

		/// <summary>
		/// Finds the panel by the record's Name anywhere below controlParent and casts the first
		/// match to DockPanel.
		/// </summary>
		private WinFormActionResultBaseData DockPanelClick(Control controlParent, WinFormControlBaseData autControlBase)
		{
			var controls = controlParent.Controls.Find(autControlBase.Name,true);
			
			if(controls.Any())
			{
				return DockPanelClick((DockPanel) controls[0]);
			}

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
		}

		/// <summary>
		/// Hides the panel when it is focused or its Visibility is Visible, and shows it otherwise.
		/// Visibility is set after Hide and Show, so it ends as Hidden or Visible, which decides
		/// the branch on the next click.
		/// </summary>
		private WinFormActionResultBaseData DockPanelClick(DockPanel dockPanel)
		{
			return dockPanel.SafeInvokeAsync(c =>
			{
				try
				{
					if (dockPanel.Focused || dockPanel.Visibility == DockVisibility.Visible)
					{
						dockPanel.Hide();
						dockPanel.Visibility = DockVisibility.Hidden;
					}
					else
					{
						dockPanel.Show();
						dockPanel.Visibility = DockVisibility.Visible;
					}
					return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				}
				catch (Exception e)
				{
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
				}
			});
		}

		/// <summary>
		/// If controlParent has children whose exact type is LayoutControl, only those are returned
		/// and nothing deeper is searched. Otherwise each child is searched the same way and the
		/// results are joined in child order; null, not an empty list, means none was found. For
		/// example, a form whose panels A and B each hold a layout control yields both, but a form
		/// that directly holds one yields only that one.
		/// </summary>
		private IEnumerable<Control> GetLayoutControl(Control controlParent)
		{
			var value = controlParent.Controls.Cast<Control>()
				.Where(c => c.GetType() == typeof(LayoutControl));

			if (value.Any())
				return value.ToArray();

			List<Control> found = new List<Control>();

			foreach (Control control in controlParent.Controls)
			{
				#region Itera os Controlos

				var layoutControl = GetLayoutControl(control);

				if (layoutControl != null && layoutControl.Any())
					found.AddRange(layoutControl);

				#endregion
			}

			return found.Any() ? found : null;
		}

		#region LayoutControlGroupClick

		/// <summary>
		/// Goes through the layout controls from GetLayoutControl in order and stops at the first
		/// whose Items contain the record's Name; that layout control is used for every later step.
		/// The item's Expanded flag is flipped and the item is selected synchronously. When the
		/// record's Parent names a TabbedControlGroup, the item also becomes its selected tab,
		/// which needs the item to be a LayoutControlGroup.
		/// </summary>
		private WinFormActionResultBaseData LayoutControlGroupClick(Control controlParent,
			WinFormControlBaseData autControlBase)
		{
			WinFormActionResultBaseData result;
			try
			{
				var layoutControls = GetLayoutControl(controlParent);

				if (layoutControls == null)
				{
					result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
					return result;
				}

				BaseLayoutItem controlLayoutItem = null;
				LayoutControl layoutControl = null;
				

				foreach (var control in layoutControls)
				{
					layoutControl = (LayoutControl)control;

					controlLayoutItem = layoutControl.Items.FindByName(autControlBase.Name);

					if (controlLayoutItem != null)
					{
						break;
					}
				}

				if (controlLayoutItem == null)
				{
					result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
					return result;
				}

				layoutControl.SafeInvoke(c =>
				{
					controlLayoutItem.Expanded = !controlLayoutItem.Expanded;

					controlLayoutItem.Selected = true;
				});

				// The Parent lookup uses the layout control where the item was found. A Parent
				// naming a plain group, or nothing, skips the tab switch.
				var layoutGroup = layoutControl.Items.FindByName(autControlBase.Parent);

				TabbedControlGroup tabbed;

				if ((tabbed = layoutGroup as TabbedControlGroup) != null)
				{
					layoutControl.SafeInvoke(c =>
					{
						var group = (LayoutControlGroup)controlLayoutItem;
						tabbed.SelectedTabPage = group;

					});
				}

				result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}

			return result;
		}

		#endregion

		#region GridColumnClick

		/// <summary>
		/// Gets the grid through CommonControls.GetGridControl using the record's Parent and form
		/// name, initializes and focuses it synchronously, then reads the column at the record's
		/// Index from the focused GridView. Only the column named rmsXtraGridViewCheckColumn
		/// changes data: if any row is unchecked, every row is set to 1; otherwise every row is set
		/// to 0. For example, rows true, false, true all become 1, while rows that are all true
		/// become 0. Other columns only get focus and SuccessLeftClick.
		/// </summary>
		private WinFormActionResultBaseData GridColumnClick(Control controlParent,
			TableHeaderControlData autControlTableHeader)
		{
			var gridControl = CommonControls.GetGridControl(autControlTableHeader.Parent, autControlTableHeader.OnFormName, controlParent, new ArrayList());

			if (gridControl == null) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

            WinFormActionResultBaseData result;

			try
			{
                gridControl.SafeInvoke(c =>
				{
					gridControl.ForceInitialize();
					gridControl.Focus();
				});

                GridView view = gridControl.FocusedView as GridView;

                if (view == null)
                {
                    result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
                    return result;
                }

                GridColumn column = view.Columns[autControlTableHeader.Index];

                if (column != null && column.Name.Equals("rmsXtraGridViewCheckColumn"))
                {
                    var isCheck = false;
                    // Rows are read on the calling thread and written in the queued delegate. A
                    // cell value that is not a bool makes the cast throw, which the catch turns
                    // into ErrorLeftClick.
                    for (int i = 0; i < gridControl.DefaultView.RowCount; i++)
                    {
                        var isChecked = (bool)view.GetRowCellValue(i, column);

                        if (!isChecked)
                        {
                            isCheck = true;
                            break;
                        }
                    }

                    gridControl.SafeInvokeAsync(c =>
                    {
                        for (int i = 0; i < gridControl.DefaultView.RowCount; i++)
                            view.SetRowCellValue(i, view.Columns[autControlTableHeader.Index],
                                isCheck ? 1 : 0);
                    });
                }

                result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}

			return result;
		}

		#endregion

		#region NavBarItemLinkClick

		/// <summary>
		/// Finds the nav bar named by the record's Parent, then walks every group's links for an
		/// Item.Name equal to the record's Name. The matching link's click is queued with
		/// SafeInvokeAsync and SuccessLeftClick is returned at once; if no link matches, the result
		/// is ErrorControlNotFound.
		/// </summary>
		private WinFormActionResultBaseData NavBarItemLinkClick(Control controlParent,
			WinFormControlBaseData autControlBase)
		{
			WinFormActionResultBaseData result;
			var navBarControl = controlParent.Controls.Find(autControlBase.Parent, true);

			if (navBarControl.Length == 0) result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
			else
			{
				var navBar = (NavBarControl) navBarControl[0];

				foreach (NavBarGroup group in navBar.Groups)
				{
					int count = 0;
					foreach (NavBarItemLink itemLink in group.ItemLinks)
					{
						#region Controllo de fakeNames

						// For fake-name records, unnamed links get the group name, an underscore
						// and the counter, which advances only for them, repeating
						// FillNavBarControl's numbering. The name is written onto the live item.
						// On later calls those items already carry it, and the Equals test keeps
						// the counter in step.
						if (autControlBase.IsFakeName && (string.IsNullOrEmpty(itemLink.Item.Name) || itemLink.Item.Name.Equals(group.Name + "_" + count)))
						{
							itemLink.Item.Name = group.Name + "_" + count++;
						}

						#endregion

						if (itemLink.Item.Name.Equals(autControlBase.Name))
						{
							try
							{
								navBar.SafeInvokeAsync(c =>
									{
										itemLink.PerformClick();
									}
								
								);

								result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
								return result;
							}
							catch (Exception e)
							{
								result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
								return result;
							}
						}
					}
				}

				result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
			}

			return result;
		}

		#endregion

		#region ComboBoxEditItemClick

		/// <summary>
		/// Selects an entry on the combo found by FindComboBoxofItem. The entry is first matched by
		/// its text against the record's Name; if nothing matches, the recorded Index is used when
		/// it is below the item count. For example, entries A, B and C with Name X and Index 1
		/// select B, while Index 3 gives ErrorControlNotFound. The SelectedIndex change is queued
		/// with SafeInvokeAsync.
		/// </summary>
		private WinFormActionResultBaseData ComboBoxEditItemClick(Control controlParent, ComboBoxItemData autComboBoxItem)
		{
			ComboBoxEdit comboBox = FindComboBoxofItem(autComboBoxItem, controlParent);

			WinFormActionResultBaseData result;

			if (comboBox != null)
			{
				try
				{
					int indexToSelect = 0;
					bool itemExist = false;
					foreach (var item in comboBox.Properties.Items)
					{
						if (item.ToString().Equals(autComboBoxItem.Name))
						{
							itemExist = true;
							break;
						}

						indexToSelect++;
					}

					if (!itemExist)
					{
						int count = comboBox.Properties.Items.Count;
						if (count > autComboBoxItem.Index)
						{
							itemExist = true;
							indexToSelect = autComboBoxItem.Index;
						}
					}

					if (!itemExist)
					{
						result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
						return result;
					}

					comboBox.SafeInvokeAsync(c=>
					{
						comboBox.SelectedIndex = indexToSelect;
					});

                    result = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
				}
				catch (Exception e)
				{
					result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
				}
			}
			else result = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);

			return result;
		}

		/// <summary>
		/// Depth-first search from formBase. A control matches only if its exact type is
		/// ComboBoxEdit, its name equals the record's Parent, and one of its entries has text equal
		/// to the record's Name. The first match in control order is returned, or null when there
		/// is none.
		/// </summary>
		private static ComboBoxEdit FindComboBoxofItem(WinFormControlBaseData autControlBase, Control formBase)
		{
			if (formBase.GetType() == typeof (ComboBoxEdit) && autControlBase.Parent.Equals(formBase.Name))
			{
				foreach (var item in ((ComboBoxEdit) formBase).Properties.Items)
				{
					if (item.ToString().Equals(autControlBase.Name))
						return (ComboBoxEdit) formBase;
				}
			}

			foreach (Control control in formBase.Controls)
			{
				#region Itera os Controlos

                var controlConsoleBase = FindComboBoxofItem(autControlBase, control);

                if (controlConsoleBase == null) continue;

                return controlConsoleBase;

                #endregion
			}

			return null;
		}

		#endregion
		#region SimpleButtonClick

		/// <summary>
		/// Reads the button from a private field on controlParent named as the recorded Name. A
		/// missing field yields ErrorLeftClick rather than ErrorControlNotFound.
		/// </summary>
		private WinFormActionResultBaseData SimpleButtonClick(Control controlParent, WinFormControlBaseData autControlBase)
		{
			var fieldInfo = controlParent.GetType().GetField(autControlBase.Name,
				BindingFlags.NonPublic | BindingFlags.Instance);

			if (fieldInfo == null) return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick);

			try
			{
				SimpleButton simpleButton = (SimpleButton) fieldInfo.GetValue(controlParent);
				simpleButton.PerformClick();

				return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
			}
			catch (Exception e)
			{
				return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}
		}

		#endregion

		#region BarItemClick

		#region Auxiliar Functions

		/// <summary>
		/// Searches a docked bar's Bar for a link of exact type BarButtonItemLink whose Item.Name
		/// equals the record's Name, mirroring FillDockedBarControl, and queues its click on
		/// controlParent. Returning ErrorControlNotFound lets the caller try the next docked bar.
		/// </summary>
		private WinFormActionResultBaseData BarButtonItemClick(Control controlParent, WinFormControlBaseData autControlBase, DockedBarControl dockedBar)
		{
			foreach (var itemLink in dockedBar.Bar.ItemLinks.Where(x => x.GetType() == typeof(BarButtonItemLink)))
			{
				BarButtonItemLink itemBarButtonLink = (BarButtonItemLink) itemLink;

				if (itemBarButtonLink.Item.Name.Equals(autControlBase.Name))
				{
					try
					{
						controlParent.SafeInvokeAsync(c => { itemBarButtonLink.Item.PerformClick(); });

						return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
					}
					catch (Exception e)
					{
						return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
					}
				}
			}

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
		}

		/// <summary>
		/// Searches a Bar's links and, under each BarSubItemLink, one level of children. Unnamed
		/// children first get a generated name, the parent item name, an underscore and the caption
		/// without spaces, written back before the comparison. This matches the quick toolbar
		/// scheme. The first match's click is queued on controlParent.
		/// </summary>
		private WinFormActionResultBaseData BarItemClick(Control controlParent, WinFormControlBaseData autControlBase,
			Bar bar)
		{
			foreach (BarItemLink itemLink in bar.ItemLinks)
			{
				if (itemLink.Item.Name.Equals(autControlBase.Name))
				{
					try
					{
						controlParent.SafeInvokeAsync(c => { itemLink.Item.PerformClick(); });

						return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
					}
					catch (Exception e)
					{
						return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
					}
				}

				if (itemLink.GetType() == typeof (BarSubItemLink))
				{
					BarSubItemLink barSubItemLink = (BarSubItemLink) itemLink;

					foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
					{
						#region Controllo de fakeNames

						bool isNotFakeName = !string.IsNullOrEmpty(barItemLink.Item.Name);
						var fakeName = isNotFakeName ? barItemLink.Item.Name : itemLink.Item.Name + "_" + barItemLink.Caption.Replace(" ", string.Empty);

						if (!isNotFakeName)
							barItemLink.Item.Name = fakeName;

						#endregion

						if (barItemLink.Item.Name.Equals(autControlBase.Name))
						{
							try
							{
								controlParent.SafeInvokeAsync(c => { barItemLink.Item.PerformClick(); });

								return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
							}
							catch (Exception e)
							{
								return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
							}
						}
					}
				}
			}

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
		}

		/// <summary>
		/// Depth-first search through PopupMenu drop-downs, the same shape GetSubBarButtonItemLink
		/// records. It returns the first BarButtonItemLink whose Item.Name equals clickName, and a
		/// link's own drop-down is searched before its later siblings.
		/// </summary>
		private BarButtonItemLink GetBarButtonItemLinkClick(BarButtonItemLink barButtonItemLink, string clickName)
		{
			if (barButtonItemLink.Item.DropDownControl != null)
			{
				var popUpMenu = barButtonItemLink.Item.DropDownControl as PopupMenu;

				if (popUpMenu == null) return null;

				foreach (var itemLink in popUpMenu.ItemLinks)
				{
					if (!(itemLink is BarButtonItemLink)) continue;

					BarButtonItemLink buttonItemLink = (BarButtonItemLink) itemLink;

					if (buttonItemLink.Item.Name.Equals(clickName))
					{
						return buttonItemLink;
					}

					var subButtonItemLink = GetBarButtonItemLinkClick(buttonItemLink, clickName);

					if (subButtonItemLink != null) return subButtonItemLink;
				}
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Finds a bar item by the record's Name. The parent is first checked for a non-public
		/// RibbonControl field. Without one, the control named by Parent is used, through its first
		/// Bar field or else through its docked bars. With a ribbon, the quick toolbar, the merged
		/// pages, the TotalCategory pages and the application menu are searched in that order, and
		/// the first match's click is queued.
		/// </summary>
		private WinFormActionResultBaseData BarItemClick(Control controlParent, WinFormControlBaseData autControlBase)
		{
			var ifMemberInfo = controlParent.GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(x => x.MemberType == MemberTypes.Field);

			// Only the first RibbonControl field found is searched, even when the parent holds
			// several.
			var fieldInfo = (FieldInfo) ifMemberInfo.FirstOrDefault(x => ((FieldInfo) x).FieldType == typeof (RibbonControl));

			if (fieldInfo == null)
			{
				var searchedFieldInfo = controlParent.Controls.Find(autControlBase.Parent, true);

				if (searchedFieldInfo.Length != 0)
				{
					ifMemberInfo = searchedFieldInfo[0].GetType().GetMembers(BindingFlags.NonPublic | BindingFlags.Instance)
						.Where(x => x.MemberType == MemberTypes.Field);
					
					// Only the first Bar field of the found control's type is searched.
					var barInfo = (FieldInfo) ifMemberInfo.FirstOrDefault(x => ((FieldInfo) x).FieldType == typeof (Bar));

					if (barInfo != null)
					{
						Bar bar = (Bar) barInfo.GetValue(searchedFieldInfo[0]);
						return BarItemClick(controlParent,autControlBase,bar);
					}
					
					// No private Bar field was found, so every DockedBarControl among the matches
					// is tried. A result other than ErrorControlNotFound ends the search.
					foreach (var control in searchedFieldInfo)
					{
						if (control is DockedBarControl)
						{
							var result = BarButtonItemClick(controlParent,autControlBase,(DockedBarControl)control);

							if (result.WinFormActionResult != WinFormActionResultEnum.ErrorControlNotFound)
								return result;
						}
					}
				}

				return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
			}

			try
			{
				RibbonControl ribbon = (RibbonControl) fieldInfo.GetValue(controlParent);

				foreach (BarItemLink quickToolbarItemLink in ribbon.QuickToolbarItemLinks)
				{
					if (quickToolbarItemLink.Item.Name.Equals(autControlBase.Name))
					{
						controlParent.SafeInvokeAsync(c =>
						{
							#region Verificar se existe um toolbar SubItemLink

							quickToolbarItemLink.Item.PerformClick();

							// For a sub-item link, the click is followed by opening its menu, a
							// one-second pause and closing it, all inside the same delegate.
							if (quickToolbarItemLink.GetType() == typeof (BarSubItemLink))
							{
								BarSubItemLink barSubItemLink = (BarSubItemLink) quickToolbarItemLink;
								barSubItemLink.OpenMenu();
								Thread.Sleep(1000);
								barSubItemLink.CloseMenu();
							}

							#endregion
						});

						return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
					}

					if (quickToolbarItemLink.GetType() == typeof (BarSubItemLink))
					{
						BarSubItemLink barSubItemLink = (BarSubItemLink) quickToolbarItemLink;

						foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
						{
							#region Controllo de fakeNames

							// Uses the same name generation as FillQuickToolbarItemLinks, so a
							// record made there matches here even if this search runs first.
							bool isNotFakeName = !string.IsNullOrEmpty(barItemLink.Item.Name);
							var fakeName = isNotFakeName ? barItemLink.Item.Name : quickToolbarItemLink.Item.Name + "_" + barItemLink.Caption.Replace(" ", string.Empty);

							if (!isNotFakeName)
								barItemLink.Item.Name = fakeName;

							#endregion

							if (barItemLink.Item.Name.Equals(autControlBase.Name))
							{
								controlParent.SafeInvokeAsync(c => { barItemLink.Item.PerformClick(); });

								return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
							}
						}
					}
				}

				// Merged pages are searched with one level of sub-items and no drop-down menus.
				// Deeper items are found only in the TotalCategory pass below.
				foreach (RibbonPage ribbonPage in ribbon.MergedPages)
				{
					foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups)
					{
						foreach (BarItemLink barItemLink in ribbonPageGroup.ItemLinks)
						{
							if (barItemLink.Item.Name.Equals(autControlBase.Name))
							{
								var itemLink = barItemLink.Item;

								ribbon.SafeInvokeAsync(rb => itemLink.PerformClick());

								return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
							}

							if (barItemLink.GetType() == typeof (BarSubItemLink))
							{
								BarSubItemLink barSubItemLink = (BarSubItemLink) barItemLink;

								foreach (BarItemLink itemLink in barSubItemLink.Item.ItemLinks)
								{
									if (itemLink.Item.Name.Equals(autControlBase.Name))
									{
										var item = itemLink.Item;
										ribbon.SafeInvokeAsync(rb => item.PerformClick());

										return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
									}
								}
							}
						}
					}
				}

				foreach (RibbonPage ribbonPage in ribbon.MergedCategories.TotalCategory.Pages)
				{
					foreach (RibbonPageGroup ribbonPageGroup in ribbonPage.Groups)
					{
						foreach (BarItemLink barItemLink in ribbonPageGroup.ItemLinks)
						{
							if (barItemLink.Item.Name.Equals(autControlBase.Name))
							{
                                
                                controlParent.SafeInvokeAsync(c => { barItemLink.Item.PerformClick(); });

								return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
							}

							if (barItemLink.GetType() == typeof (BarSubItemLink))
							{
								BarSubItemLink subItemLink = (BarSubItemLink) barItemLink;

								foreach (BarItemLink itemLink in subItemLink.Item.ItemLinks)
								{
									// FindBarSubItemLink searches sub-menus to any depth, matching
									// the nesting that GetSubItemLink records.
									var link = FindBarSubItemLink(itemLink, autControlBase.Name);

									if (link != null)
									{
										var item = link.Item;
										controlParent.SafeInvokeAsync(x => item.PerformClick());

										return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
									}
								}
							}
							
							// A button link whose own name did not match may still hold the target
							// in its drop-down menu, which is searched the way FillRibbonPages
							// recorded it.
							var itemBarButtonLink = barItemLink as BarButtonItemLink;

							if (itemBarButtonLink != null)
							{
								var subButtonItemLink = GetBarButtonItemLinkClick(itemBarButtonLink, autControlBase.Name);

								if (subButtonItemLink != null)
								{
									var barItem = subButtonItemLink.Item;
									controlParent.SafeInvokeAsync(x => barItem.PerformClick());

									return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
								}
							}
						}
					}
				}

				// Application menu entries are compared by GetApropriatedItemName, so an unnamed
				// entry matches its caption without spaces, as FillApplicationMenu recorded it.
				// Sub-items are checked before the link that owns them.
				var application = ribbon.ApplicationButtonDropDownControl;

				#region ApplicationControlDropBox

				if (application != null)
				{
					if (application.GetType() == typeof (ApplicationMenu))
					{
						ApplicationMenu popUpMenu = (ApplicationMenu) application;

						foreach (BarItemLink itemLink in popUpMenu.ItemLinks)
						{
							if (itemLink.GetType() == typeof (BarSubItemLink))
							{
								var barSubItemLink = (BarSubItemLink) itemLink;

								foreach (BarItemLink subItemLink in barSubItemLink.Item.ItemLinks)
								{
									var barSubItemLinkName = GetApropriatedItemName(subItemLink.Item.Name, subItemLink.Caption);
									if (barSubItemLinkName.Equals(autControlBase.Name))
									{
										controlParent.SafeInvokeAsync(c =>
										{
											subItemLink.Item.PerformClick();
										});

										return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
									}
								}
							}

							var itemLinkName = GetApropriatedItemName(itemLink.Item.Name, itemLink.Caption);
							if (itemLinkName.Equals(autControlBase.Name))
							{
								controlParent.SafeInvokeAsync(c =>
								{
									itemLink.Item.PerformClick();
								});

								return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
							}
						}
					}
				}

				#endregion
			}
			catch (Exception e)
			{
				return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, e.Message);
			}

			// Reached when a ribbon field exists but none of the four passes matched.
			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound);
		}

		/// <summary>
		/// Returns itemLink itself when its item name matches; otherwise it searches the link's
		/// sub-item children depth-first and returns null when nothing below matches.
		/// </summary>
		private BarItemLink FindBarSubItemLink(BarItemLink itemLink, string itemName)
		{
			if (itemLink.Item.Name.Equals(itemName))
			{
				return itemLink;
			}
			if (itemLink.GetType() == typeof (BarSubItemLink))
			{
				BarSubItemLink barSubItemLink = (BarSubItemLink) itemLink;
				foreach (BarItemLink barItemLink in barSubItemLink.Item.ItemLinks)
				{
					var item = FindBarSubItemLink(barItemLink, itemName);
					if (item != null)
						return item;
				}
			}
			return null;
		}

		#endregion

		#endregion

		#region Select

		/// <summary>
		/// Only TreeListNode is handled, by CommonControls, with the record cast to
		/// TableCellControlData.
		/// </summary>
		private WinFormActionResultBaseData Select(Control controlParent, WinFormControlBaseData autControlBase,
			EnumDevXControls devControlType)
		{
			#region Verificar o Tipo de Evento

			switch (devControlType)
			{
				#region None
				case EnumDevXControls.None:
					break;
				#endregion

				#region TreeListNode
				case EnumDevXControls.TreeListNode:
					return CommonControls.TreeListNodeSelect(controlParent, (TableCellControlData) autControlBase);
					#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			#endregion

            return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}
		#endregion

		#region OnDoubleClick
		/// <summary>
		/// Both handled types go to CommonControls with the record cast to TableCellControlData;
		/// None and other types return ErrorNotImplemented.
		/// </summary>
		private WinFormActionResultBaseData OnDoubleClick(Control controlParent, WinFormControlBaseData autControlBase,
			EnumDevXControls devControlType)
		{
			#region Verificar o Tipo de Evento

			switch (devControlType)
			{
				#region None
				case EnumDevXControls.None:
					break;
				#endregion

				#region TreeListNode
				case EnumDevXControls.TreeListNode:
					return CommonControls.TreeListNodeDoubleClick(controlParent, (TableCellControlData) autControlBase);
					#endregion

				#region GridControlCell
				case EnumDevXControls.GridControlCell:
					return CommonControls.GridControlCellDoubleClick(controlParent, (TableCellControlData)autControlBase);
				#endregion

				#region Other
				default:
					return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
					#endregion
			}

			#endregion

			return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorNotImplemented);
		}
		#endregion
		#endregion
	}
}

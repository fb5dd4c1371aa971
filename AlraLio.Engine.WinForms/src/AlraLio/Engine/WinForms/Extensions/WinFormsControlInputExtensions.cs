/*
 * Converts control descriptions between the engine's interface-based input model and the
 * serializable WinFormsApi contracts, in both directions. ToApiControl and FromApiControl pick a
 * concrete type from the runtime type of their argument and fill its type-specific members. They
 * then call the matching SetControlBaseValues overload for the shared members, which converts
 * every child by calling back into them, so a whole control tree is translated depth-first in one
 * call. Cells, headers and combo cells have private converters for each direction, chosen by
 * parameter type.
 */
using System.Linq;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Controls;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsControlInputExtensions
    {
        public static WinFormsApi.WinFormControlBaseData ToApiControl(this IWinFormsControlInput input)
        {
            WinFormsApi.WinFormControlBaseData contol;

            if (input is IWinFormsListBoxItemControlInput)
            {
                contol = new WinFormsApi.ListBoxItemData
                {
                    ListBoxParentName = (input as IWinFormsListBoxItemControlInput).ListBoxParentName,
                    Value = (input as IWinFormsListBoxItemControlInput).Value,
                    Index1 = ((IWinFormsControlInput)(input as IWinFormsListBoxItemControlInput)).Index
                };
            }
            else if (input is IWinFormsComboBoxItemControlInput)
            {
                contol = new WinFormsApi.ComboBoxItemData
                {
                    Index1 = input.Index
                };
            }
            else if (input is IWinFormsTableControlInput)
            {
                // A cell's header is converted again inside GetTableCellControlData, so a header
                // object shared with Headers becomes separate objects in the output.
                contol = new WinFormsApi.TableControlData
                {
                    ControlTableCells = (input as IWinFormsTableControlInput).Cells.Select(x => GetTableCellControlData(x)).ToArray(),
                    TableHeaderControls = (input as IWinFormsTableControlInput).Headers.Select(x => GetTableHeaderControlData(x)).ToArray()
                };
            }
            else if (input is IWinFormsTableCellControlInput)
            {
                contol = GetTableCellControlData(input as IWinFormsTableCellControlInput);
            }
            else if (input is IWinFormsTableHeaderControlInput)
            {
                contol = GetTableHeaderControlData(input as IWinFormsTableHeaderControlInput);
            }
            else
            {
                // Any input matching none of the five interfaces above becomes a plain contract
                // carrying only the shared members.
                contol = new WinFormsApi.WinFormControlBaseData();
            }

            SetControlBaseValues(contol, input);

            return contol;
        }

        /// <summary>
        /// A null TableHeaderControl throws when HeaderText is read, while a null ComboBoxCells
        /// gives a null CellComboValues rather than an empty array.
        /// </summary>
        private static WinFormsApi.TableCellControlData GetTableCellControlData(IWinFormsTableCellControlInput input)
        {
            var result = new WinFormsApi.TableCellControlData
            {
                RowNumber = input.RowNumber,
                TableHeaderControl = GetTableHeaderControlData(input.TableHeaderControl),
                Value = input.Value,
                CellComboValues = input.ComboBoxCells?.Select(x => GetComboCellData(x)).ToArray()
            };

            SetControlBaseValues(result, input);

            return result;
        }

        private static WinFormsApi.TableHeaderControlData GetTableHeaderControlData(IWinFormsTableHeaderControlInput input)
        {
            var result = new WinFormsApi.TableHeaderControlData
            {
                HeaderText = input.HeaderText,
                Index1 = ((IWinFormsControlInput)input).Index
            };
            SetControlBaseValues(result, input);

            return result;
        }

        /// <summary>
        /// ComboBoxCellData does not derive from WinFormControlBaseData, so no base values are
        /// copied here.
        /// </summary>
        private static WinFormsApi.ComboBoxCellData GetComboCellData(IWinFormsComboBoxCellInput input)
        {
            return new WinFormsApi.ComboBoxCellData
            {
                Index = input.Index,
                Value = input.Value
            };
        }

        /// <summary>
        /// Children must not be null, since Select throws on a null source; an empty list yields an
        /// empty array. Point and Size are rebuilt as the wire structs with lowercase fields.
        /// </summary>
        private static void SetControlBaseValues<T>(T control, IWinFormsControlInput input) where T : WinFormsApi.WinFormControlBaseData
        {
            control.AutomationControls = input.Children.Select(x => ToApiControl(x)).ToArray();
            control.Enabled = input.Enabled;
            control.Index = input.Index;
            control.IsFakeName = input.IsFakeName;
            control.Location = new WinFormsApi.Point { x = input.Point.X, y = input.Point.Y };
            control.Name = input.Name;
            control.OnFormName = input.AtFormName;
            control.Parent = input.ParentName;
            control.Size = new WinFormsApi.Size { height = input.Size.Height, width = input.Size.Width };
            control.Text = input.Text;
            control.Type = input.ControlTypeFullName;
            control.Visible = input.Visible;
        }

        /// <summary>
        /// Only list-box items, combo-box items and tables get a specific type; every other
        /// contract, a standalone cell or header included, becomes a plain WinFormsControl with
        /// just the shared members.
        /// </summary>
        public static IWinFormsControlInput FromApiControl(this WinFormsApi.WinFormControlBaseData input)
        {
            WinFormsControl control;

            if (input is WinFormsApi.ListBoxItemData)
            {
                var listBoxControl = (input as WinFormsApi.ListBoxItemData);

                control = new ListBoxItemControl
                {
                    ListBoxParentName = listBoxControl.ListBoxParentName,
                    Value = listBoxControl.Value,
                    Index = listBoxControl.Index1
                };

                // This must run before SetControlBaseValues, which copies input.Index into
                // control.Index and would otherwise replace the value set above. For example, base
                // Index 0 and Index1 3 give control.Index 3, and the caller's object now has Index
                // 3 as well.
                input.Index = listBoxControl.Index1;
            }
            else if (input is WinFormsApi.ComboBoxItemData)
            {
                control = new ComboBoxItemControl
                {
                    Index = (input as WinFormsApi.ComboBoxItemData).Index1
                };

                // Same ordering rule as for list-box items: Index1 must reach input.Index before
                // the base copy.
                input.Index = (input as WinFormsApi.ComboBoxItemData).Index1;
            }
            else if (input is WinFormsApi.TableControlData)
            {
                control = new TableControl
                {
                    Cells = (input as WinFormsApi.TableControlData).ControlTableCells.Select(x => GetTableCellControlData(x)).ToList(),
                    Headers = (input as WinFormsApi.TableControlData).TableHeaderControls.Select(x => GetTableHeaderControlData(x)).ToList()
                };
            }
            else
            {
                control = new WinFormsControl();
            }

            SetControlBaseValues(control, input);

            return control;
        }

        private static void SetControlBaseValues<T>(T control, WinFormsApi.WinFormControlBaseData input) where T : WinFormsControl
        {
            // The as cast does not yield null, because FromApiControl builds only WinFormsControl
            // instances; a null AutomationControls throws here.
            control.Children = input.AutomationControls.Select(x => FromApiControl(x) as WinFormsControl).ToArray();
            control.Enabled = input.Enabled;
            control.Index = input.Index;
            control.IsFakeName = input.IsFakeName;
            control.Point = new System.Drawing.Point { X = input.Location.x, Y = input.Location.y };
            control.Name = input.Name;
            control.AtFormName = input.OnFormName;
            control.ParentName = input.Parent;
            control.Size = new System.Drawing.Size { Height = input.Size.height, Width = input.Size.width };
            control.Text = input.Text;
            control.ControlTypeFullName = input.Type;
            control.Visible = input.Visible;
        }


        /// <summary>
        /// As in the forward direction, a null CellComboValues gives a null ComboBoxCells, and each
        /// cell gets its own converted header.
        /// </summary>
        private static IWinFormsTableCellControlInput GetTableCellControlData(WinFormsApi.TableCellControlData input)
        {
            var result = new TableCellControl
            {
                RowNumber = input.RowNumber,
                TableHeaderControl = GetTableHeaderControlData(input.TableHeaderControl),
                Value = input.Value,
                ComboBoxCells = input.CellComboValues?.Select(x => GetComboCellData(x)).ToList()
            };

            SetControlBaseValues(result, input);

            return result;
        }

        private static IWinFormsTableHeaderControlInput GetTableHeaderControlData(WinFormsApi.TableHeaderControlData input)
        {
            var result = new TableHeaderControl
            {
                HeaderText = input.HeaderText
            };

            SetControlBaseValues(result, input);

            // This is set after the base copy, because SetControlBaseValues writes the base Index
            // and Index1 must win: base Index 0 and Index1 2 give result.Index 2.
            result.Index = input.Index1;

            return result;
        }

        private static IWinFormsComboBoxCellInput GetComboCellData(WinFormsApi.ComboBoxCellData input)
        {
            return new ComboBoxCell
            {
                Index = input.Index,
                Value = input.Value
            };
        }
    }
}

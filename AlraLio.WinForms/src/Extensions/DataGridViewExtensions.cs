/*
 * Drives a WinForms DataGridView from test data, and also turns the grid back into test data. The
 * public actions CellMouseClick, CellClick, CellTypeText and ColumnHeaderClick first resolve a
 * TableCellControlData to a grid cell through FindCell. They then select the cell and try the
 * checkbox, button and combo-box handlers. If none of those takes the cell, they fall back to a
 * plain click that raises the grid's protected On* event methods through reflection. Grid work is
 * passed through SafeInvoke or SafeInvokeAsync, and exceptions on the calling thread are caught
 * and reported in a WinFormActionResultBaseData. Convert goes the other way, turning visible
 * columns, rows and combo items into a TableControlData.
 */
#region Namespaces
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using AlraLio.Common.Contracts;
#endregion

namespace AlraLio.WinForms.Extensions
{
    /// <summary>
    /// Classe de extensão para o componente DataGridView
    /// </summary>
    public static class DataGridViewExtensions
    {
        #region Private Methods

        /// <summary>
        /// Refreshes and focuses the grid. It then maps the test data's header Index to a column
        /// and reads the cell by that column's Name and the test data's RowNumber. An Index or
        /// RowNumber outside the grid throws from the indexers, and the callers' catch blocks turn
        /// that into an error result rather than a false return.
        /// </summary>
        private static bool FindCell(DataGridView dataGridView, TableCellControlData autControlTableCell, out DataGridViewCell cell)
        {
            dataGridView.SafeInvoke(c =>
            {
                dataGridView.Refresh();
                dataGridView.Focus();
            });

            var dataGridViewColumn = dataGridView.Columns[autControlTableCell.TableHeaderControl.Index];
            cell = dataGridView[dataGridViewColumn.Name, autControlTableCell.RowNumber];
            return cell != null;
        }

        /// <summary>
        /// Executa o click simples
        /// </summary>
        /// <param name="dataGridView">Fonte do dados</param>
        /// <param name="dataGridViewCell">Célula no qual será executado o click</param>
        /// <param name="qtdClick">Quantidade de cliques</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData CellMouseClick(this DataGridView dataGridView, TableCellControlData autControlTableCell, int qtdClick)
        {
            // Filled through the out parameter of each type check in turn, and only a check that
            // returns true decides what is returned.
            WinFormActionResultBaseData answer;

            try
            {
                DataGridViewCell cell;

                if (!FindCell(dataGridView, autControlTableCell, out cell))
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound, "A célula não foi encontrada para ser clicada.");

                //click selecionar célula
                SelectCell(dataGridView, cell);

                //click no checkbox, se for este o tipo da célula
                if (IsCheckBoxCell(dataGridView, cell, out answer))
                {
                    // IsCheckBoxCell has already toggled the value. The mouse click event is
                    // raised as well, and the toggle's own result is returned.
                    CellMouseDefaultClick(dataGridView, cell, autControlTableCell, qtdClick);
                    return answer;
                }

                //click em botão, se for este o tipo da célula
                if (IsButtonCell(dataGridView, cell, autControlTableCell, out answer))
                    return answer;

                //click em combobox, se for este o tipo da célula
                if (IsComboboxCell(dataGridView, cell, autControlTableCell, out answer))
                    return answer;

                //click normal
                CellMouseDefaultClick(dataGridView, cell, autControlTableCell, qtdClick);
                // Reached for text and other cell types, and for button cells too. IsButtonCell
                // returns false after raising the content click, so a button cell gets both
                // events.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);

            }
            catch (Exception ex)
            {
                // Any exception on this thread, including an out-of-range index from FindCell,
                // becomes ErrorLeftClick with the exception message as the log.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Builds a left-button mouse event at the cell's top-left corner in screen coordinates and
        /// raises the grid's protected OnCellMouseClick with it through reflection, so
        /// CellMouseClick handlers run. qtdClick becomes the click count, for example 2 for a
        /// double click. The event's column and row come from the test data, not from cell.
        /// </summary>
        private static void CellMouseDefaultClick(DataGridView dataGridView, DataGridViewCell cell, TableCellControlData autControlTableCell, int qtdClick)
        {
            // A cell that is not displayed gives an empty rectangle, so the point falls on the
            // grid's own top-left corner on screen.
            Point point = dataGridView.PointToScreen(dataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false).Location);
            MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.Left, qtdClick, point.X, point.Y, 0);
            DataGridViewCellMouseEventArgs args = new DataGridViewCellMouseEventArgs(autControlTableCell.TableHeaderControl.Index, autControlTableCell.RowNumber, point.X, point.Y, mouseEventArgs);
            dataGridView.SafeInvokeAsync(c =>
            {
                // The lookup uses the runtime type, so a subclass override of OnCellMouseClick is
                // the one that runs.
                MethodInfo method = dataGridView.GetType().GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                method.Invoke(dataGridView, new object[] { args });
            });
        }

        /// <summary>
        /// Executa a ação de escrita na célula
        /// </summary>
        /// <param name="dataGridView">Fonte dos dados</param>
        /// <param name="dataGridViewCell">Célula na qual será inserida o texto</param>
        /// <param name="text">Valor a ser inserido</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData CellTypeText(this DataGridView dataGridView, TableCellControlData autControlTableCell, string text)
        {
            try
            {
                DataGridViewCell cell;

                if (!FindCell(dataGridView, autControlTableCell, out cell))
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorControlNotFound, "A célula não foi encontrada para setar o texto.");

                // BeginEdit(false) opens edit mode on the grid's CurrentCell without selecting its
                // text, and CellTypeText does not move CurrentCell. The text is written to the
                // found cell directly, and EndEdit commits.
                dataGridView.SafeInvokeAsync(c =>
                {
                    dataGridView.BeginEdit(false);
                    cell.Value = text;
                    dataGridView.EndEdit();
                });

                // Success is reported once FindCell succeeds and the edit has been handed to
                // SafeInvokeAsync without an exception on this thread.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetText);


            }
            catch (Exception ex)
            {
                // Failures in this action are reported as ErrorSetText, not ErrorLeftClick.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetText, ex.Message);
            }
        }

        /// <summary>
        /// Executa o click
        /// </summary>
        /// <param name="dataGridView">Fonte do dados</param>
        /// <param name="dataGridViewCell">Célula no qual será executado o click</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData CellClick(this DataGridView dataGridView, TableCellControlData autControlTableCell)
        {
            try
            {
                #region Click célula

                // This object is returned only on the not-found path, because the type checks
                // below replace it through their out parameters.
                WinFormActionResultBaseData winFormActionResultBase = new WinFormActionResultBaseData();

                DataGridViewCell cell;

                if (!FindCell(dataGridView, autControlTableCell, out cell))
                {
                    winFormActionResultBase.WinFormActionResult = WinFormActionResultEnum.ErrorControlNotFound;
                    winFormActionResultBase.Log = "A célula não foi encontrada.";
                    return winFormActionResultBase;
                }

                // CurrentCell is set to the found cell here. The checkbox and combo-box handlers
                // call BeginEdit, which works on the grid's current cell.
                SelectCell(dataGridView, cell);

                if (IsCheckBoxCell(dataGridView, cell, out winFormActionResultBase))
                {
                    // CellDefaultClick is queued on the UI thread, after the selection queued
                    // above.
                    CellDefaultClick(dataGridView, autControlTableCell);
                    return winFormActionResultBase;
                }

                // Combo boxes are tried before buttons here, the reverse of the order in
                // CellMouseClick.
                if (IsComboboxCell(dataGridView, cell, autControlTableCell, out winFormActionResultBase))
                    return winFormActionResultBase;

                // IsButtonCell raises OnCellContentClick but returns false, so a button cell also
                // gets the plain OnCellClick below.
                if (IsButtonCell(dataGridView, cell, autControlTableCell, out winFormActionResultBase))
                    return winFormActionResultBase;

                #endregion

                CellDefaultClick(dataGridView, autControlTableCell);
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);

            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        /// <summary>
        /// Raises the protected OnCellClick through reflection with the test data's column and row,
        /// queued on the UI thread.
        /// </summary>
        private static void CellDefaultClick(DataGridView dataGridView, TableCellControlData autControlTableCell)
        {
            DataGridViewCellEventArgs dataGridViewCellEventArgs = new DataGridViewCellEventArgs(autControlTableCell.TableHeaderControl.Index, autControlTableCell.RowNumber);
            // Looked up before SafeInvokeAsync, so only the reflective call itself runs through
            // it.
            MethodInfo method = dataGridView.GetType().GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            dataGridView.SafeInvokeAsync(c =>
            {
                method.Invoke(dataGridView, new object[] { dataGridViewCellEventArgs });
            });
        }

        /// <summary>
        /// Copies the indexes before the lambda. Any exception from setting CurrentCell, such as
        /// for a cell that cannot become current, is ignored and the action carries on.
        /// </summary>
        private static void SelectCell(DataGridView dataGridView, DataGridViewCell dataGridViewCell)
        {
            int colIndex = dataGridViewCell.ColumnIndex, rowIndex = dataGridViewCell.RowIndex;
            dataGridView.SafeInvokeAsync(c =>
            {
                try
                {
                    dataGridView.CurrentCell = dataGridView[colIndex, rowIndex];
                }
                catch
                { }
            });
        }

        /// <summary>
        /// Matches only an exact DataGridViewButtonCell, not a subclass. For a match it raises
        /// OnCellContentClick with the test data's column and row, and stores success or the
        /// exception message in answerAction. Every path returns false, so callers go on to their
        /// next check.
        /// </summary>
        private static bool IsButtonCell(DataGridView dataGridView, DataGridViewCell dataGridViewCell, TableCellControlData autControlTableCell, out WinFormActionResultBaseData answerAction)
        {
            answerAction = new WinFormActionResultBaseData();

            if (dataGridViewCell.GetType() == typeof(DataGridViewButtonCell))
            {
                //click normal
                try
                {
                    dataGridView.SafeInvokeAsync(c =>
                    {
                        DataGridViewCellEventArgs dataGridViewCellEventArgs = new DataGridViewCellEventArgs(autControlTableCell.TableHeaderControl.Index, autControlTableCell.RowNumber);
                        MethodInfo method = dataGridView.GetType().GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
                        method.Invoke(dataGridView, new object[] { dataGridViewCellEventArgs });
                    });
                    answerAction.WinFormActionResult = WinFormActionResultEnum.SuccessLeftClick;
                }
                catch (Exception exception)
                {
                    answerAction.WinFormActionResult = WinFormActionResultEnum.ErrorLeftClick;
                    answerAction.Log = exception.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets a combo cell's value to the item chosen by the test data's Value and returns true
        /// with the outcome built inside SafeInvoke. For other cell types answerAction stays null
        /// and the method returns false. The value is read from the item through ValueMember: a
        /// DataRowView column named by the last dot segment, else a property matched exactly, then
        /// case-insensitively, then the first non-null property.
        /// </summary>
        private static bool IsComboboxCell(DataGridView dataGridView, DataGridViewCell dataGridViewCell, TableCellControlData autControlTableCell, out WinFormActionResultBaseData answerAction)
        {
            answerAction = null;

            if (dataGridViewCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                answerAction = dataGridView.SafeInvoke(c =>
                {
                    WinFormActionResultBaseData response = new WinFormActionResultBaseData();

                    //click normal
                    try
                    {
                        dataGridView.BeginEdit(false);

                        DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewCell;

                        // The test data's Value is read as the item's position in Items. For
                        // example, "2" selects the third item. A non-numeric or out-of-range value
                        // throws and is reported as ErrorLeftClick.
                        object items = comboBoxCell.Items[System.Convert.ToInt32(autControlTableCell.Value)];
                        object value = null;

                        //verifica se o item é um DataRow
                        if (items.GetType() == typeof(DataRowView))
                        {
                            //se for um DataRow
                            var dataRowItem = (DataRowView)items;
                            // A ValueMember of "Orders.Status" splits into "Orders" and "Status",
                            // so the row's Status column is read.
                            var displayMemberSplitted = comboBoxCell.ValueMember.Split('.');

                            //Seta valor procurando pelo valor da lista dbo.Tabela.Coluna
                            if (displayMemberSplitted.Length > 0)
                            {
                                value = dataRowItem.Row[displayMemberSplitted[displayMemberSplitted.Length - 1]];
                            }
                            else //Se nao conseguir, seta pela primeira coluna
                            {
                                value = dataRowItem.Row[0];
                            }
                        }
                        else
                        {
                            //se for outro tipo
                            PropertyInfo valueProperty = items.GetType().GetProperty(comboBoxCell.ValueMember);

                            //tenta setar
                            if (valueProperty != null)
                            {
                                value = valueProperty.GetValue(items, null);
                            }
                            else
                            {
                                //se n conseguir, tenta encontrar com propriedade Ignore Case
                                foreach (PropertyInfo prop in items.GetType().GetProperties())
                                {
                                    // Both names are lower-cased, so a ValueMember of "id" matches
                                    // a property named "Id".
                                    if (comboBoxCell.ValueMember.ToLower().Equals(prop.Name.ToLower(), StringComparison.InvariantCulture))
                                    {
                                        valueProperty = items.GetType().GetProperty(prop.Name);
                                        if (valueProperty != null)
                                        {
                                            value = valueProperty.GetValue(items, null);
                                            break;
                                        }
                                    }
                                }

                                //Caso n tenha conseguido, pega a primeira propriedade com valor n nulo
                                if (value == null)
                                {
                                    // Last resort: properties are taken in the order GetProperties
                                    // returns them, and the first whose value is not null is used.
                                    foreach (PropertyInfo prop in items.GetType().GetProperties())
                                    {
                                        valueProperty = items.GetType().GetProperty(prop.Name);
                                        if (valueProperty != null)
                                        {
                                            value = valueProperty.GetValue(items, null);
                                            if (value != null)
                                                break;
                                        }
                                    }
                                }
                            }

                            // se n tiver conseguido achar, n deu para setar o combobox.
                            if (value == null)
                            {
                                // Reported as not found before anything is written. A DataRowView
                                // item never reaches this check, so a null column value from it is
                                // assigned as is.
                                response.WinFormActionResult = WinFormActionResultEnum.ErrorControlNotFound;
                                response.Log = "O valor do ComboBox não foi encontrado.";
                                return response;
                            }
                        }

                        //Seta o valor
                        comboBoxCell.Value = value;

                        // Runs only when the assignment above did not throw, and commits the new
                        // value.
                        dataGridView.EndEdit();
                        response.WinFormActionResult = WinFormActionResultEnum.SuccessLeftClick;

                        return response;
                    }
                    catch (Exception exception)
                    {
                        response.WinFormActionResult = WinFormActionResultEnum.ErrorLeftClick;
                        response.Log = exception.Message;
                        return response;
                    }
                });

                // True even when the lambda reported an error, so the caller returns that error
                // instead of clicking.
                return true;
            }
            return false;
        }

        /// <summary>
        /// For an exact DataGridViewCheckBoxCell, toggles the value inside SafeInvoke and returns
        /// true with that result. For other types it returns false with an empty result object.
        /// </summary>
        private static bool IsCheckBoxCell(DataGridView dataGridView, DataGridViewCell dataGridViewCell, out WinFormActionResultBaseData winFormActionResultBase)
        {
            winFormActionResultBase = new WinFormActionResultBaseData();

            if (dataGridViewCell.GetType() == typeof(DataGridViewCheckBoxCell))
            {
                winFormActionResultBase = dataGridView.SafeInvoke(c =>
                {
                    try
                    {
                        dataGridView.BeginEdit(false);

                        bool value = false;

                        bool parsed;

                        if (dataGridViewCell.Value != null)
                        {
                            parsed = Boolean.TryParse(dataGridViewCell.Value.ToString(), out value);
                        }
                        else
                        {
                            parsed = false;
                        }

                        // The new value is true unless the old value parsed as true. "True" gives
                        // false and "False" gives true. Null, or text that Boolean.TryParse
                        // rejects such as "1", also gives true.
                        dataGridViewCell.Value = !parsed || !value;

                        dataGridView.EndEdit();
                        return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
                    }
                    catch (Exception ex)
                    {
                        return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
                    }
                });

                return true;

            }
            return false;
        }

        /// <summary>
        /// Executa o click do header da coluna
        /// </summary>
        /// <param name="dataGridView">Fonte dos dados</param>
        /// <param name="dataGridViewCell">Célula no qual será executado o click</param>
        /// <returns></returns>
        public static WinFormActionResultBaseData ColumnHeaderClick(this DataGridView dataGridView, TableHeaderControlData autControlTableHeader)
        {
            try
            {
                // Same refresh and focus as FindCell, but without a cell lookup, because only the
                // column index is used.
                dataGridView.SafeInvoke(c =>
                {
                    dataGridView.Refresh();
                    dataGridView.Focus();
                });

                // A row index of -1 denotes the column header in DataGridViewCellEventArgs, so
                // OnCellClick sees a header click for the column at autControlTableHeader.Index.
                DataGridViewCellEventArgs dataGridViewCellEventArgs = new DataGridViewCellEventArgs(autControlTableHeader.Index, -1);
                // Invoked on the UI thread through SafeInvoke, like the cell actions.
                MethodInfo method = dataGridView.GetType().GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
                dataGridView.SafeInvoke(c =>
                {
                    method.Invoke(dataGridView, new object[] { dataGridViewCellEventArgs });
                });

                // Success means the call through SafeInvoke did not throw on this thread.
                return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessLeftClick);
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorLeftClick, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Builds a TableControlData snapshot of the grid, with one TableHeaderControlData per
        /// visible column. Under each header it adds one TableCellControlData per visible row, so
        /// cells are stored column by column, then row by row. cellType and columnType are stored
        /// as given in the Type of each cell and header, and combo-box columns also record their
        /// item texts.
        /// </summary>
        public static WinFormControlBaseData Convert(this DataGridView dataGridView, string cellType, string columnType)
        {
            var formName = dataGridView.FindFormName();

            TableControlData tableControl = new TableControlData(formName)
            {
                Name = dataGridView.Name,
                Enabled = dataGridView.Enabled,
                Location = dataGridView.Location,
                Size = dataGridView.Size,
                Text = dataGridView.Text,
                Visible = dataGridView.Visible,
                Parent = dataGridView.Parent != null ? dataGridView.Parent.Name : string.Empty,
                Type = dataGridView.GetType().FullName
            };

            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                // Hidden columns are skipped, but the header keeps the grid's column index, so
                // indexes can have gaps, such as 0, 2, 3 when column 1 is hidden. FindCell looks
                // columns up by that grid index.
                if (!column.Visible)
                    continue;

                TableHeaderControlData tableHeader = new TableHeaderControlData(formName)
                {
                    HeaderText = column.HeaderText,
                    Index = column.HeaderCell.ColumnIndex,
                    Name = column.Name,
                    Enabled = column.Visible,
                    Text = column.HeaderText,
                    Visible = column.Visible,
                    Parent = tableControl.Name,
                    Type = columnType
                };

                tableControl.TableHeaderControls.Add(tableHeader);

                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if (!row.Visible)
                        continue;

                    // A null value becomes an empty string, and any other value uses ToString.
                    var value = dataGridView[column.Index, row.Index].Value == null ? string.Empty : dataGridView[column.Index, row.Index].Value.ToString();

                    // Name combines row, column and value: row 3, column 2 and value "abc" give
                    // "cell3x2:abc".
                    TableCellControlData tableCell = new TableCellControlData(formName)
                    {
                        RowNumber = row.Index,
                        TableHeaderControl = tableHeader,
                        Value = value,

                        Name = $"cell{row.Index}x{column.Index}:{value}",
                        Enabled = column.Visible,
                        Text = value,
                        Visible = column.Visible,
                        Parent = tableControl.Name,
                        Type = cellType
                    };

                    //Carregando informações específicas do DataGridViewComboBoxCell
                    if (column.CellType == typeof(DataGridViewComboBoxCell))
                    {
                        // Read from each row's own cell, because a combo cell can hold its own
                        // Items.
                        var cell = row.Cells[column.Index] as DataGridViewComboBoxCell;

                        tableCell.CellComboValues = new List<ComboBoxCellData>();

                        int contador = 0;

                        foreach (var item in cell.Items)
                        {
                            object comboValue = string.Empty;

                            //Verifica se o item é DataRow
                            if (item.GetType() == typeof(DataRowView))
                            {
                                var dataRowItem = (DataRowView)item;
                                // Unlike IsComboboxCell, this uses DisplayMember for the shown
                                // text, and an empty DisplayMember falls back to the row's first
                                // column.
                                var displayMemberSplitted = cell.DisplayMember.Split('.');

                                //Seta valor procurando pelo valor da lista dbo.Tabela.Coluna
                                if (displayMemberSplitted.Length > 0 && !string.IsNullOrEmpty(cell.DisplayMember))
                                {
                                    comboValue = dataRowItem.Row[displayMemberSplitted[displayMemberSplitted.Length - 1]].ToString();
                                }
                                else //Se nao conseguir, seta pela primeira coluna
                                {
                                    comboValue = dataRowItem.Row[0];
                                }
                            }
                            else
                            {
                                //Se for outro tipo de item
                                PropertyInfo property = item.GetType().GetProperty(cell.DisplayMember);
                                // Without a matching property the entry keeps an empty text.
                                if (property != null)
                                    comboValue = property.GetValue(item, null);
                            }

                            // Entries read as position plus text, for example "[0] Red" and "[1]
                            // Blue". Index is the item's position in Items.
                            tableCell.CellComboValues.Add(new ComboBoxCellData { Value = "[" + contador + "] " + comboValue?.ToString(), Index = contador });
                            contador++;
                        }
                    }


                    // After each cell is added, the row loop stops at the first visible row with
                    // index 99 or more, so each column gets at most 100 cells.
                    tableControl.ControlTableCells.Add(tableCell);
                    //Tentando destravar tela quando o form é muito grande.
                    if (row.Index >= 99)
                        break;
                }
            }

            return tableControl;
        }
    }
}

/*
 * Handles right-clicks on the scheduling grid and the context-menu items that apply a fixed amount
 * to a selected hour cell. The mouse-up handler acts only in TABLE_ALL_REQUESTS_VIEW and view 3.
 * It finds the row and cell under the pointer and stores the first and last visible time columns,
 * with their hours, in the shared _first_column, _first_hour, _last_column and _last_hour fields.
 * If the cell is a time column, it selects that cell and shows cMenu. Each menu handler reads the
 * first selected cell and, if it has a value, passes the cell, its current number and the item's
 * amount to EditScheduleRequestFromCMenu; otherwise it shows a holiday notice for that row's
 * employee and date.
 */
using System;
using JallaRa;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        private void neoUltraGrid1_mouseRigthButtonUpGridEvent(object sender, MouseEventArgs e)
        {
            // Any other view returns at once, so no cell is selected, no menu is shown and the
            // column fields keep their earlier values.
            if (this._selectedView != TABLE_ALL_REQUESTS_VIEW && this._selectedView != 3)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {//si el click es con el boton derecho del raton...
                // The sender is the grid itself, so e.Location is already in the grid's client
                // coordinates, which ElementFromPoint expects.
                UIElement elemMouse = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(e.Location);//obtenemos el elemento donde hemos pulsado...

                // GetContext yields null when the click lands on a header or empty area, and then
                // nothing happens.
                UltraGridRow gridRow = elemMouse.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (gridRow != null && gridRow.Cells != null)
                {//si tenemos una fila y esta contiene celdas, miramos sobre que celda se ha pulsado
                    UltraGridCell clickedCell = elemMouse.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                    if (clickedCell != null)
                    {
                        // Time columns start at index 9, and the hour is the column index minus 9.
                        // For example, if columns 9 to 15 are hidden and 16 is visible,
                        // _first_column becomes 16 and _first_hour becomes 7. If every time column
                        // is hidden, neither loop assigns and the fields keep their previous
                        // values.
                        for (int i = 9; i <= LAST_TIME_COLUMN; i++)
                        {
                            UltraGridColumn colWorkingHour = this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i];
                            if (!colWorkingHour.Hidden)
                            {
                                this._first_column = i;
                                this._first_hour = this._first_column - 9;
                                break;
                            }
                        }

                        // This is the same scan run from the right end, so _last_column is the
                        // highest visible time column.
                        for (int i = LAST_TIME_COLUMN; i >= 9; i--)
                        {
                            UltraGridColumn colWorkingHour = this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i];
                            if (!colWorkingHour.Hidden)
                            {
                                this._last_column = i;
                                this._last_hour = this._last_column - 9;
                                break;
                            }
                        }

                        // A click on a non-time column still refreshes the first and last fields
                        // above but opens no menu.
                        if (clickedCell.Column.Index >= 9 && clickedCell.Column.Index <= LAST_TIME_COLUMN)
                        {
                            // Marking the cell selected puts it in Selected.Cells, which the menu
                            // handlers read as entry 0. Any cells selected before it may come
                            // earlier in that collection.
                            clickedCell.Selected = true;
                            // e.X and e.Y are relative to the grid, so the menu opens at the
                            // pointer.
                            this.cMenu.Show((UltraGrid)sender, new Point(e.X, e.Y));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The handler for the 0 item passes 0 as the third argument, after the cell and its
        /// current value.
        /// </summary>
        private void cMenuItem0_Click(object sender, EventArgs e)
        {
            double value = 0;

            // These checks stop the handler when nothing is selected. Only the first selected cell
            // is used, even when several are selected.
            if (this.neoUltraGrid1.Grid.Selected != null && this.neoUltraGrid1.Grid.Selected.Cells != null && this.neoUltraGrid1.Grid.Selected.Cells.Count > 0)
            {
                if (!String.IsNullOrEmpty(this.neoUltraGrid1.Grid.Selected.Cells[0].Value.ToString()))
                {
                    this.EditScheduleRequestFromCMenu(this.neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(this.neoUltraGrid1.Grid.Selected.Cells[0].Value), value);
                }
                else
                {
                    // The $NAME$ placeholder takes the row's EmpNameColumn text and $DATE$ takes
                    // DateColumn in short-date form for the current culture.
                    String message = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays.Replace("$NAME$", this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["EmpNameColumn"].Value.ToString());
                    message = message.Replace("$DATE$", Convert.ToDateTime(this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["DateColumn"].Value.ToString()).ToShortDateString());           
                    NeoMessage.ShowInfo(Program.AppName, message);
                }
            }
        }

        /// <summary>
        /// This handler matches the 0 item except that it passes 0.25.
        /// </summary>
        private void cMenuItem025_Click(object sender, EventArgs e)
        {
            double value = 0.25;
            if (this.neoUltraGrid1.Grid.Selected != null && this.neoUltraGrid1.Grid.Selected.Cells != null && this.neoUltraGrid1.Grid.Selected.Cells.Count > 0)
            {
                if (!String.IsNullOrEmpty(this.neoUltraGrid1.Grid.Selected.Cells[0].Value.ToString()))
                {
                    this.EditScheduleRequestFromCMenu(this.neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(this.neoUltraGrid1.Grid.Selected.Cells[0].Value), value);
                }
                else
                {
                    String message = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays.Replace("$NAME$", this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["EmpNameColumn"].Value.ToString());
                    message = message.Replace("$DATE$", Convert.ToDateTime(this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["DateColumn"].Value.ToString()).ToShortDateString());
                    NeoMessage.ShowInfo(Program.AppName, message);
                }
            }
        }

        /// <summary>
        /// This handler follows the same pattern with an amount of 0.5.
        /// </summary>
        private void cMenuItem05_Click(object sender, EventArgs e)
        {
            double value = 0.5;
            if (this.neoUltraGrid1.Grid.Selected != null && this.neoUltraGrid1.Grid.Selected.Cells != null && this.neoUltraGrid1.Grid.Selected.Cells.Count > 0)
            {
                if (!String.IsNullOrEmpty(this.neoUltraGrid1.Grid.Selected.Cells[0].Value.ToString()))
                {
                    this.EditScheduleRequestFromCMenu(this.neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(this.neoUltraGrid1.Grid.Selected.Cells[0].Value), value);
                }
                else
                {
                    String message = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays.Replace("$NAME$", this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["EmpNameColumn"].Value.ToString());
                    message = message.Replace("$DATE$", Convert.ToDateTime(this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["DateColumn"].Value.ToString()).ToShortDateString());
                    NeoMessage.ShowInfo(Program.AppName, message);
                }
            }
        }

        /// <summary>
        /// This handler follows the same pattern with an amount of 0.75.
        /// </summary>
        private void cMenuItem075_Click(object sender, EventArgs e)
        {
            double value = 0.75;
            if (this.neoUltraGrid1.Grid.Selected != null && this.neoUltraGrid1.Grid.Selected.Cells != null && this.neoUltraGrid1.Grid.Selected.Cells.Count > 0)
            {
                if (!String.IsNullOrEmpty(this.neoUltraGrid1.Grid.Selected.Cells[0].Value.ToString()))
                {
                    this.EditScheduleRequestFromCMenu(this.neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(this.neoUltraGrid1.Grid.Selected.Cells[0].Value), value);
                }
                else
                {
                    String message = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays.Replace("$NAME$", this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["EmpNameColumn"].Value.ToString());
                    message = message.Replace("$DATE$", Convert.ToDateTime(this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["DateColumn"].Value.ToString()).ToShortDateString());
                    NeoMessage.ShowInfo(Program.AppName, message);
                }
            }
        }

        /// <summary>
        /// This handler follows the same pattern with an amount of 1, the largest amount the menu
        /// offers.
        /// </summary>
        private void cMenuItem1_Click(object sender, EventArgs e)
        {
            double value = 1;
            if (this.neoUltraGrid1.Grid.Selected != null && this.neoUltraGrid1.Grid.Selected.Cells != null && this.neoUltraGrid1.Grid.Selected.Cells.Count > 0)
            {
                if (!String.IsNullOrEmpty(this.neoUltraGrid1.Grid.Selected.Cells[0].Value.ToString()))
                {
                    this.EditScheduleRequestFromCMenu(this.neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(this.neoUltraGrid1.Grid.Selected.Cells[0].Value), value);
                }
                else
                {
                    String message = WorkingHoursSchedulingForm_str_strEmployeeOnHolidays.Replace("$NAME$", this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["EmpNameColumn"].Value.ToString());
                    message = message.Replace("$DATE$", Convert.ToDateTime(this.neoUltraGrid1.Grid.Selected.Cells[0].Row.Cells["DateColumn"].Value.ToString()).ToShortDateString());
                    NeoMessage.ShowInfo(Program.AppName, message);
                }
            }
        }
    }
}

/*
 * Works out the Monday-to-Sunday span around a date range, asks the data layer whether scheduling
 * in that span and on a selected day is open, closed or mixed, and writes the result into the day
 * label, the week label and the grid header. The same partial form also checks that time pickers
 * hold quarter-hour values and clears the activated state of a clicked grid row.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using NeoUtils;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        /// <summary>
        /// Método que cambia los textos de la cabecera de la fecha
        /// y la cabecera del grid para indicar si está abierto o cerrado
        /// y si está abierto y cerrado a la vez
        /// </summary>
        /// <param name="beginDate">Fecha Inicio</param>
        /// <param name="endDate">Fecha Fin</param>
        /// <param name="selectedDay">Fecha seleccionada en el pestanyeta del día</param>
        /// <param name="workCenterID">Id del centro de Trabajo</param>
        private void SetStatusOfSchedulingOnHeaders(DateTime beginDate, DateTime endDate, DateTime selectedDay, int workCenterID)
        {
            // Both dates start as the default DateTime and are then set by the switches below,
            // which cover all seven DayOfWeek values.
            DateTime weekBeginDate = new DateTime();
            DateTime weekEndDate = new DateTime();

            // Moves beginDate back to the Monday of its week; e.g. a Wednesday goes back two days.
            switch (beginDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    weekBeginDate = beginDate;
                    break;
                case DayOfWeek.Tuesday:
                    weekBeginDate = beginDate.AddDays(-1);
                    break;
                case DayOfWeek.Wednesday:
                    weekBeginDate = beginDate.AddDays(-2);
                    break;
                case DayOfWeek.Thursday:
                    weekBeginDate = beginDate.AddDays(-3);
                    break;
                case DayOfWeek.Friday:
                    weekBeginDate = beginDate.AddDays(-4);
                    break;
                case DayOfWeek.Saturday:
                    weekBeginDate = beginDate.AddDays(-5);
                    break;
                case DayOfWeek.Sunday:
                    weekBeginDate = beginDate.AddDays(-6);
                    break;
            }

            // Moves endDate forward to the Sunday of its week; e.g. a Thursday goes forward three
            // days, so a Wednesday-to-Thursday range is queried as Monday through Sunday.
            switch (endDate.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    weekEndDate = endDate.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    weekEndDate = endDate.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    weekEndDate = endDate.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    weekEndDate = endDate.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    weekEndDate = endDate.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    weekEndDate = endDate.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    weekEndDate = endDate;
                    break;
            }

            // The visible week text uses the dates as passed in, not the widened Monday-to-Sunday
            // span.
            string tmpHeaderWeek = beginDate.ToShortDateString() + " - " + endDate.ToShortDateString();
            // Without a calendar no query is made: only the plain dates are shown, and the grid
            // header keeps its previous text.
            if (_workingCalendar != null)
            {
                int isOpenOrClosed;
                // The state code is read while an NHSession is open, and the session is disposed
                // before the labels are set.
                using (NHSession session = new NHSession())
                {
                    isOpenOrClosed = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByMultipleWeekDates(_workingCalendar.ID, weekBeginDate, weekEndDate, selectedDay);
                }

                // A code outside 0 to 3 leaves all three texts unchanged.
                if (isOpenOrClosed == 0) // open
                {
                    toolStripLabelDayDate.Text = selectedDay.ToShortDateString() + " " + WorkingHoursSchedulingForm_lbl_lblOpen;
                    toolStripLabelWeekDate.Text = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpen;
                    neoUltraGrid1.HeaderLabel = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpen;
                }
                else if (isOpenOrClosed == 1) // closed
                {
                    toolStripLabelDayDate.Text = selectedDay.ToShortDateString() + " " + WorkingHoursSchedulingForm_lbl_lblClosed;
                    toolStripLabelWeekDate.Text = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblClosed;
                    neoUltraGrid1.HeaderLabel = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblClosed;
                }
                else if (isOpenOrClosed == 2) // opendAndclosed
                {
                    toolStripLabelDayDate.Text = selectedDay.ToShortDateString() + " " + WorkingHoursSchedulingForm_lbl_lblOpen;
                    toolStripLabelWeekDate.Text = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpenAndClosed;
                    neoUltraGrid1.HeaderLabel = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpenAndClosed;
                }
                else if (isOpenOrClosed == 3) // selectedDayClosed
                {
                    toolStripLabelDayDate.Text = selectedDay.ToShortDateString() + " " + WorkingHoursSchedulingForm_lbl_lblClosed;
                    toolStripLabelWeekDate.Text = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpenAndClosed;
                    neoUltraGrid1.HeaderLabel = tmpHeaderWeek + " " + WorkingHoursSchedulingForm_lbl_lblOpenAndClosed;
                }
            }
            else
            {
                toolStripLabelWeekDate.Text = tmpHeaderWeek;
                toolStripLabelDayDate.Text = selectedDay.ToShortDateString();
            }
        }

        /// <summary>
        /// Accepts only times on a quarter hour; e.g. 10:20 shows the notice and sets e.Cancel to
        /// true, while 10:45 passes. Seconds are not checked.
        /// </summary>
        private void ValidateTime(object sender, System.ComponentModel.CancelEventArgs e)
        {
            switch (((NeoTimePicker)sender).Value.Minute)
            {
                case 0:
                    break;
                case 15:
                    break;
                case 30:
                    break;
                case 45:
                    break;
                default:
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNotAllowedTime);
                    e.Cancel = true;
                    break;
            }
        }

        private void neoUltraGrid1_clickCell(object sender, ClickCellEventArgs e)
        {
            // A click on any cell sets the Activated flag of that cell's row to false.
            e.Cell.Row.Activated = false;
        }
    }
}

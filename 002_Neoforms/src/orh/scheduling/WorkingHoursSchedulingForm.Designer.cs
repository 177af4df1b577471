using System;
using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlRight;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo ultraCalendarInfo1;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook ultraCalendarLook1;
        private Infragistics.Win.UltraWinSchedule.UltraDayView ultraDayView1;
        private Infragistics.Win.UltraWinSchedule.UltraWeekView ultraWeekView1;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle ultraMonthViewSingle1;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti ultraMonthViewMulti1;
        private Infragistics.Win.UltraWinSchedule.UltraSchedulePrintDocument ultraSchedulePrintDocument1;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private System.Windows.Forms.ContextMenuStrip cMenu;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel10;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxDates;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private ZalnoTra.NeoDatePicker datePickerBegin;
        private ZalnoTra.NeoDatePicker datePickerEnd;
        private ZalnoTra.NeoTimePicker neoTimePicker1;
        private ZalnoTra.NeoTimePicker neoTimePickerFrom1;
        private ZalnoTra.NeoTimePicker neoTimePickerTo1;
        private ZalnoTra.NeoTimePicker neoTimePickerFrom2;
        private ZalnoTra.NeoTimePicker neoTimePickerTo2;
        private System.Windows.Forms.Label lblTime1;
        private System.Windows.Forms.Label lblTime2;
        private ZalnoTra.NeoListBox neoListBoxAction;
        private ZalnoTra.NeoListBox neoListBoxGroupBy;
        private System.Windows.Forms.CheckBox cbWholeWeek;
        private System.Windows.Forms.CheckBox cbMonday;
        private System.Windows.Forms.CheckBox cbTuesday;
        private System.Windows.Forms.CheckBox cbWednesday;
        private System.Windows.Forms.CheckBox cbThursday;
        private System.Windows.Forms.CheckBox cbFriday;
        private System.Windows.Forms.CheckBox cbSaturday;
        private System.Windows.Forms.CheckBox cbSunday;
        private System.Windows.Forms.CheckBox cbAllRequests;
        private System.Windows.Forms.CheckBox cbGroupedSummary;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintDay;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintWeek;
        private System.Windows.Forms.ToolStripLabel toolStripLabelDayDate;
        private System.Windows.Forms.ToolStripLabel toolStripLabelWeekDate;

        private void FormatList()
        {
            integradbaccess.util.Log.Write("WorkingHoursSchedulingForm.FormatList()", 0);
            Boolean bColumns = false;

            if (_selectedView == 3)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { RequestIDColumn, CalendarIDColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn,btnDeleteColumn, AbsenceColumn, TypeOfAbsenceColumn,ClosedColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { ClosedColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, btnDeleteColumn }, Infragistics.Win.HAlign.Center);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { ClosedColumn, btnDeleteColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                    }

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {
                        bColumns = false;
                        if (row.Cells != null)
                        {
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                            {
                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()) && Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                    }
                                }
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                else if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }
                            }
                            else
                            {

                                if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                    {
                                        if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                        {
                                            bColumns = true;
                                            if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                        }
                                    }
                                }

                                if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                    if (!bColumns)
                                    {
                                        row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                        row.Cells[btnDeleteColumn].Value = "";
                                        row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                    }
                                }
                            }
                        }
                        row.Update();
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                    neoUltraGrid1.Column(btnDeleteColumn).Width = 50;
                    neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                    neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                    neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;
                    neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                    neoUltraGrid1.Column(RemarksColumn).Width = 300;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                    neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);
                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }

            else if (_selectedView == TABLE_ALL_REQUESTS_VIEW)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { EmployeeTypeColumn, RequestIDColumn, CalendarIDColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn,btnDeleteColumn, AbsenceColumn, TypeOfAbsenceColumn,ClosedColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { EmployeeTypeColumn, ClosedColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, btnDeleteColumn }, Infragistics.Win.HAlign.Center);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmployeeTypeColumn, ClosedColumn, btnDeleteColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn, TypeOfAbsenceColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    if (neoUltraGrid1.Rows.Count > 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                    }

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {
                        bColumns = false;
                        if (row.Cells != null)
                        {
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                            {
                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()) && Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                    }
                                }
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                else if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }
                            }
                            else
                            {

                                if (row.Cells[ClosedColumn].Value.ToString() == WorkingHoursSchedulingForm_lblYes)
                                {
                                    row.Cells[btnDeleteColumn].Value = "";
                                    row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                    row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                }

                                for (int i = _first_column; i <= _last_column; i++)
                                {
                                    if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                    {
                                        if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                        {
                                            bColumns = true;
                                            if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                        }
                                    }
                                }

                                if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                    if (!bColumns)
                                    {
                                        row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                        row.Cells[btnDeleteColumn].Value = "";
                                        row.Cells[btnDeleteColumn].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.Image = null;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.ImageAlpha = Infragistics.Win.Alpha.Transparent;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].Appearance.BackColor2 = System.Drawing.Color.White;
                                        row.Cells[btnDeleteColumn].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                                    }
                                }
                            }
                        }
                        row.Update();
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                    neoUltraGrid1.Column(btnDeleteColumn).Width = 50;
                    neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                    neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                    neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;
                    neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                    neoUltraGrid1.Column(RemarksColumn).Width = 300;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                    neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);
                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[btnDeleteColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }
            else if (_selectedView == 6)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, DateColumn, TypeOfRowColumn, JobIDColumn, JobColumn, "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, ColorColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    neoUltraGrid1.SetHiddenColumns(new string[] { WeekNumberColumn, ColorColumn, TypeOfRowColumn, JobIDColumn }, true);
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { ColorColumn, TypeOfRowColumn, JobIDColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    _first_column -= 4;
                    _last_column -= 4;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {

                        if (row.Cells != null)
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                {
                                    if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                    {
                                        row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                    }
                                    else
                                    {
                                        row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                    }
                                }
                                else
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                }
                            }
                        }
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                    neoUltraGrid1.Column(JobIDColumn).Width = 0;
                    neoUltraGrid1.Column(JobColumn).Width = 150;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                    neoUltraGrid1.Column(ColorColumn).Width = 0;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;

                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn, JobColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobIDColumn].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[JobColumn].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 26;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 27;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 28;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 29;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }
            else if (_selectedView == 7 || _selectedView == ALL_MY_CENTERS_VIEW)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { RequestIDColumn, CalendarIDColumn, WorkCenterColumn, WeekNumberColumn, DateColumn, TypeOfRowColumn, EmpIDColumn, GenericJobColumn, EmpNameColumn, "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn, AbsenceColumn, TypeOfAbsenceColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { TypeOfAbsenceColumn, WeekNumberColumn, GenericJobColumn, ContractHoursColumn, RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn }, true);
                HideOutOfCenterCalendarColumns();
                neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { RequestIDColumn, CalendarIDColumn, EmpIDColumn, ColorColumn, TypeOfRowColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                colDate.Format = "ddd  dd/MM/yyyy";
                colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    bColumns = false;

                    if (row.Cells != null)
                    {
                        if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblHoliday)
                        {
                            row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                        }
                        else
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (row.Cells[i].Value != null && !string.IsNullOrEmpty(row.Cells[i].Value.ToString()))
                                {
                                    if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                    {
                                        bColumns = true;
                                        if (!string.IsNullOrEmpty(row.Cells[ColorColumn].Value.ToString()))
                                        {
                                            if (row.Cells[ColorColumn].Value.ToString() != "0")
                                            {
                                                row.Cells[i].Appearance.BackColor = HexToColor(row.Cells[ColorColumn].Value.ToString());
                                            }
                                            else
                                            {
                                                row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                            }
                                        }
                                        else
                                        {
                                            row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                        }
                                    }
                                    else
                                    {
                                        row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                    }
                                }
                            }
                            if (row.Cells[TypeOfAbsenceColumn].Value.ToString() == WorkingHoursSchedulingForm_lbl_lblAbsence)
                            {
                                row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                if (!bColumns)
                                {
                                    row.Cells[EmpNameColumn].Appearance.ForeColor = System.Drawing.Color.Tomato;
                                }
                            }
                        }
                    }
                    row.Update();
                }
                Program.SetProgressBarValue(0.9);
                neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn, AbsenceColumn }, true);

                neoUltraGrid1.Column(RequestIDColumn).Width = 0;
                neoUltraGrid1.Column(CalendarIDColumn).Width = 0;
                neoUltraGrid1.Column(WorkCenterColumn).Width = 120;
                neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                neoUltraGrid1.Column(DateColumn).Width = 100;
                neoUltraGrid1.Column(TypeOfRowColumn).Width = 0;
                neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                neoUltraGrid1.Column(GenericJobColumn).Width = 150;
                neoUltraGrid1.Column(EmpNameColumn).Width = 150;
                neoUltraGrid1.Column("0h").Width = 32;
                neoUltraGrid1.Column("1h").Width = 32;
                neoUltraGrid1.Column("2h").Width = 32;
                neoUltraGrid1.Column("3h").Width = 32;
                neoUltraGrid1.Column("4h").Width = 32;
                neoUltraGrid1.Column("5h").Width = 32;
                neoUltraGrid1.Column("6h").Width = 32;
                neoUltraGrid1.Column("7h").Width = 32;
                neoUltraGrid1.Column("8h").Width = 32;
                neoUltraGrid1.Column("9h").Width = 32;
                neoUltraGrid1.Column("10h").Width = 32;
                neoUltraGrid1.Column("11h").Width = 32;
                neoUltraGrid1.Column("12h").Width = 32;
                neoUltraGrid1.Column("13h").Width = 32;
                neoUltraGrid1.Column("14h").Width = 32;
                neoUltraGrid1.Column("15h").Width = 32;
                neoUltraGrid1.Column("16h").Width = 32;
                neoUltraGrid1.Column("17h").Width = 32;
                neoUltraGrid1.Column("18h").Width = 32;
                neoUltraGrid1.Column("19h").Width = 32;
                neoUltraGrid1.Column("20h").Width = 32;
                neoUltraGrid1.Column("21h").Width = 32;
                neoUltraGrid1.Column("22h").Width = 32;
                neoUltraGrid1.Column("23h").Width = 32;
                neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(AbsenceColumn).Width = 180;
                neoUltraGrid1.Column(RemarksColumn).Width = 300;
                neoUltraGrid1.Column(ColorColumn).Width = 0;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { WorkCenterColumn, WeekNumberColumn, DateColumn, EmpNameColumn, GenericJobColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WorkCenterColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TypeOfRowColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericJobColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 11;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 12;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 13;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 14;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 15;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 16;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 17;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 18;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 19;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 20;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 21;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 22;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 23;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 24;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 25;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 26;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 27;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 28;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 29;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 30;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[AbsenceColumn].Header.VisiblePosition = 31;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 32;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }
            else if (_selectedView == HOURS_SUMMARY_VIEW)
            {
                if (neoUltraGrid1.Rows != null && neoUltraGrid1.Rows.Count > 0)
                {
                    neoUltraGrid1.AutoResizeColumns = false;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                    neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                    neoUltraGrid1.ResetMultilineColumns();
                    neoUltraGrid1.ResetGroupByColumns();
                    neoUltraGrid1.ResetFilteredColumns();
                    neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                    neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, DateColumn,
                    "0h","1h","2h","3h","4h","5h","6h","7h","8h","9h","10h","11h","12h","13h","14h","15h","16h","17h","18h","19h","20h","21h","22h","23h",TotalHoursColumn}, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                    neoUltraGrid1.ResetHiddenColumns();
                    HideOutOfCenterCalendarColumns();
                    neoUltraGrid1.SetColumnsHAlign(new string[] { "0h", "1h", "2h", "3h", "4h", "5h", "6h", "7h", "8h", "9h", "10h", "11h", "12h", "13h", "14h", "15h", "16h", "17h", "18h", "19h", "20h", "21h", "22h", "23h", TotalHoursColumn }, Infragistics.Win.HAlign.Center);
                    neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                    Infragistics.Win.UltraWinGrid.UltraGridColumn colDate = neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn];
                    colDate.Format = "ddd  dd/MM/yyyy";
                    colDate.FormatInfo = System.Globalization.CultureInfo.CurrentCulture;

                    _first_column -= 7;
                    _last_column -= 7;
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                    {

                        if (row.Cells != null)
                        {
                            for (int i = _first_column; i <= _last_column; i++)
                            {
                                if (Convert.ToDouble(row.Cells[i].Value) != 0)
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.LightBlue;
                                }
                                else
                                {
                                    row.Cells[i].Appearance.BackColor = System.Drawing.Color.White;
                                }
                            }
                        }
                    }
                    Program.SetProgressBarValue(0.9);

                    neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                    neoUltraGrid1.Column(DateColumn).Width = 100;
                    neoUltraGrid1.Column("0h").Width = 32;
                    neoUltraGrid1.Column("1h").Width = 32;
                    neoUltraGrid1.Column("2h").Width = 32;
                    neoUltraGrid1.Column("3h").Width = 32;
                    neoUltraGrid1.Column("4h").Width = 32;
                    neoUltraGrid1.Column("5h").Width = 32;
                    neoUltraGrid1.Column("6h").Width = 32;
                    neoUltraGrid1.Column("7h").Width = 32;
                    neoUltraGrid1.Column("8h").Width = 32;
                    neoUltraGrid1.Column("9h").Width = 32;
                    neoUltraGrid1.Column("10h").Width = 32;
                    neoUltraGrid1.Column("11h").Width = 32;
                    neoUltraGrid1.Column("12h").Width = 32;
                    neoUltraGrid1.Column("13h").Width = 32;
                    neoUltraGrid1.Column("14h").Width = 32;
                    neoUltraGrid1.Column("15h").Width = 32;
                    neoUltraGrid1.Column("16h").Width = 32;
                    neoUltraGrid1.Column("17h").Width = 32;
                    neoUltraGrid1.Column("18h").Width = 32;
                    neoUltraGrid1.Column("19h").Width = 32;
                    neoUltraGrid1.Column("20h").Width = 32;
                    neoUltraGrid1.Column("21h").Width = 32;
                    neoUltraGrid1.Column("22h").Width = 32;
                    neoUltraGrid1.Column("23h").Width = 32;
                    neoUltraGrid1.Column(TotalHoursColumn).Width = 80;

                    neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;

                    neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, DateColumn }, true);

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Header.VisiblePosition = 1;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["0h"].Header.VisiblePosition = 2;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["1h"].Header.VisiblePosition = 3;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["2h"].Header.VisiblePosition = 4;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["3h"].Header.VisiblePosition = 5;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["4h"].Header.VisiblePosition = 6;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["5h"].Header.VisiblePosition = 7;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["6h"].Header.VisiblePosition = 8;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["7h"].Header.VisiblePosition = 9;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["8h"].Header.VisiblePosition = 10;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["9h"].Header.VisiblePosition = 11;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["10h"].Header.VisiblePosition = 12;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["11h"].Header.VisiblePosition = 13;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["12h"].Header.VisiblePosition = 14;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["13h"].Header.VisiblePosition = 15;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["14h"].Header.VisiblePosition = 16;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["15h"].Header.VisiblePosition = 17;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["16h"].Header.VisiblePosition = 18;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["17h"].Header.VisiblePosition = 19;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["18h"].Header.VisiblePosition = 20;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["19h"].Header.VisiblePosition = 21;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["20h"].Header.VisiblePosition = 22;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["21h"].Header.VisiblePosition = 23;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["22h"].Header.VisiblePosition = 24;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["23h"].Header.VisiblePosition = 25;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 26;

                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[DateColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                    OrderList();
                }
            }

            else if (_selectedView == 4)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { WeekNumberColumn, EmpIDColumn, GenericFunctionColumn, EmployeeNameColumn, LHoursColumn, WHoursColumn, OHoursColumn, NHoursColumn, TotalColumn, EffectiveTotalColumn, HoursInContractColumn, WorkingPercentageColumn, RemarksColumn, ExtraHoursColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { GenericFunctionColumn, EmpIDColumn, WorkingPercentageColumn, ExtraHoursColumn }, true);
                neoUltraGrid1.SetColumnsHAlign(new string[] { WeekNumberColumn, EmpIDColumn, LHoursColumn, WHoursColumn, OHoursColumn, NHoursColumn, TotalColumn, HoursInContractColumn, WorkingPercentageColumn, EffectiveTotalColumn, ExtraHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmpIDColumn, WorkingPercentageColumn, ExtraHoursColumn }, true);
                neoUltraGrid1.SetMultilineColumns(new string[] { RemarksColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["EmployeeNameColumn"].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                double totalHoursInContract;
                double totalHoursWorked;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    if (row.Cells != null)
                    {
                        totalHoursWorked = Convert.ToDouble(row.Cells[EffectiveTotalColumn].Value);
                        totalHoursInContract = Convert.ToDouble(row.Cells["HoursInContractColumn"].Value);
                        if (totalHoursWorked > totalHoursInContract)
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.Red;
                        }
                        else if (totalHoursWorked == totalHoursInContract)
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                        }
                        else
                        {
                            row.Cells[EffectiveTotalColumn].Appearance.BackColor = System.Drawing.Color.LightGreen;
                        }
                        row.Cells[ExtraHoursColumn].Value = Math.Round(totalHoursWorked - totalHoursInContract, 2);
                    }
                    row.Update();
                }


                neoUltraGrid1.Column(WeekNumberColumn).Width = 60;
                neoUltraGrid1.Column(EmpIDColumn).Width = 0;
                neoUltraGrid1.Column(GenericFunctionColumn).Width = 150;
                neoUltraGrid1.Column(EmployeeNameColumn).Width = 150;
                neoUltraGrid1.Column(LHoursColumn).Width = 80;
                neoUltraGrid1.Column(WHoursColumn).Width = 80;
                neoUltraGrid1.Column(OHoursColumn).Width = 80;
                neoUltraGrid1.Column(NHoursColumn).Width = 80;
                neoUltraGrid1.Column(TotalColumn).Width = 80;
                neoUltraGrid1.Column(EffectiveTotalColumn).Width = 80;
                neoUltraGrid1.Column(WorkingPercentageColumn).Width = 80;
                neoUltraGrid1.Column(HoursInContractColumn).Width = 80;
                neoUltraGrid1.Column(ExtraHoursColumn).Width = 100;
                neoUltraGrid1.Column(RemarksColumn).Width = 300;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { WeekNumberColumn, EmployeeNameColumn, GenericFunctionColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WeekNumberColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeNameColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GenericFunctionColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[LHoursColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WHoursColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[OHoursColumn].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[NHoursColumn].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalColumn].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EffectiveTotalColumn].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["HoursInContractColumn"].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[ExtraHoursColumn].Header.VisiblePosition = 11;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[RemarksColumn].Header.VisiblePosition = 12;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }


            else if (_selectedView == 5)
            {
                neoUltraGrid1.AutoResizeColumns = false;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                neoUltraGrid1.Grid.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
                neoUltraGrid1.ResetMultilineColumns();
                neoUltraGrid1.ResetGroupByColumns();
                neoUltraGrid1.ResetFilteredColumns();
                neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();
                neoUltraGrid1.SetColumnsActivation(new string[] { EmployeeIDColumn, EmpNameColumn, FunctionColumn, LColumn, WColumn, OColumn, NColumn, TotalHoursColumn, EffectiveTotalHoursColumn, HoursContractColumn, TotalExtraHoursColumn, GroupedRemarksColumn }, Infragistics.Win.UltraWinGrid.Activation.Disabled, true);
                neoUltraGrid1.ResetHiddenColumns();
                neoUltraGrid1.SetHiddenColumns(new string[] { FunctionColumn, EmployeeIDColumn, TotalExtraHoursColumn }, true);
                neoUltraGrid1.SetColumnsHAlign(new string[] { EmployeeIDColumn, LColumn, WColumn, OColumn, NColumn, TotalHoursColumn, EffectiveTotalHoursColumn, HoursContractColumn, TotalExtraHoursColumn }, Infragistics.Win.HAlign.Center);
                neoUltraGrid1.ResetChooseSelectorColumnsHiddenColumns();
                neoUltraGrid1.SetChooseSelectorColumnsVisibility(new string[] { EmployeeIDColumn, TotalExtraHoursColumn }, true);
                neoUltraGrid1.SetMultilineColumns(new string[] { GroupedRemarksColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GroupedRemarksColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;

                double totalHoursInContract;
                double totalHoursWorked;
                double excessHours;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    if (row.Cells != null)
                    {
                        totalHoursWorked = Convert.ToDouble(row.Cells[EffectiveTotalHoursColumn].Value);
                        totalHoursInContract = Convert.ToDouble(row.Cells[HoursContractColumn].Value);
                        excessHours = totalHoursWorked - totalHoursInContract;
                        if (excessHours > 0)
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.Red;
                        }
                        else if (excessHours == 0)
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                        }
                        else
                        {
                            row.Cells[EffectiveTotalHoursColumn].Appearance.BackColor = System.Drawing.Color.LightGreen;
                        }
                        row.Cells[TotalExtraHoursColumn].Value = excessHours;
                    }
                    row.Update();
                }


                neoUltraGrid1.Column(EmployeeIDColumn).Width = 0;
                neoUltraGrid1.Column(FunctionColumn).Width = 150;
                neoUltraGrid1.Column(EmpNameColumn).Width = 160;
                neoUltraGrid1.Column(LColumn).Width = 80;
                neoUltraGrid1.Column(WColumn).Width = 80;
                neoUltraGrid1.Column(OColumn).Width = 80;
                neoUltraGrid1.Column(NColumn).Width = 80;
                neoUltraGrid1.Column(TotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(EffectiveTotalHoursColumn).Width = 80;
                neoUltraGrid1.Column(HoursContractColumn).Width = 80;
                neoUltraGrid1.Column(TotalExtraHoursColumn).Width = 100;
                neoUltraGrid1.Column(GroupedRemarksColumn).Width = 300;

                neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

                neoUltraGrid1.SetGroupByColumns(new string[] { EmpNameColumn, FunctionColumn }, true);

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeIDColumn].Header.VisiblePosition = 0;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmpNameColumn].Header.VisiblePosition = 1;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[FunctionColumn].Header.VisiblePosition = 2;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[LColumn].Header.VisiblePosition = 3;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[WColumn].Header.VisiblePosition = 4;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[OColumn].Header.VisiblePosition = 5;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[NColumn].Header.VisiblePosition = 6;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalHoursColumn].Header.VisiblePosition = 7;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EffectiveTotalHoursColumn].Header.VisiblePosition = 8;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[HoursContractColumn].Header.VisiblePosition = 9;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[TotalExtraHoursColumn].Header.VisiblePosition = 10;
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[GroupedRemarksColumn].Header.VisiblePosition = 11;

                neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[EmployeeIDColumn].Layout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;

                OrderList();
            }

            if (_expandAll)
            {
                neoUltraGrid1.Grid.DisplayLayout.Rows.ExpandAll(true);
                _tableView_ExpandedRowsList = new System.Collections.Generic.List<bool>();
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                {
                    _tableView_ExpandedRowsList.Add(true);
                }
                _expandAll = false;
            }
            else
            {
                // Keep expanded rows
                int rowsCount = neoUltraGrid1.Rows.Count;
                if (_tableView_ExpandedRowsList.Count != rowsCount)
                {
                    if (_tableView_ExpandedRowsList.Count == 0)
                    {
                        neoUltraGrid1.Grid.DisplayLayout.Rows.ExpandAll(true);
                        _tableView_ExpandedRowsList = new System.Collections.Generic.List<bool>();
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGrid1.Rows)
                        {
                            _tableView_ExpandedRowsList.Add(true);
                        }
                    }
                    else if (_tableView_ExpandedRowsList.Count < rowsCount)
                    {
                        for (int i = _tableView_ExpandedRowsList.Count; i < rowsCount; i++)
                        {
                            _tableView_ExpandedRowsList.Add(true);
                        }
                    }
                    else if (_tableView_ExpandedRowsList.Count > rowsCount)
                    {
                        int count = _tableView_ExpandedRowsList.Count;
                        int dif = count - rowsCount;
                        for (int i = 1; i <= dif; i++)
                        {
                            _tableView_ExpandedRowsList.RemoveAt(count - i);
                        }
                    }
                }

                for (int i = 0; i < rowsCount; i++)
                {
                    if (_tableView_ExpandedRowsList[i])
                    {
                        neoUltraGrid1.Rows[i].Expanded = true;
                    }
                    else
                    {
                        neoUltraGrid1.Rows[i].Expanded = false;
                    }
                }
            }
        }
    }
}

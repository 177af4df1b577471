using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.application;
using Neo.forms.orh.recompence.FlexibleRetribution;
using Neo.forms.orh.scheduling;
using Neo.forms.orh.tree;
using Xunit;
using static Neo.Forms.Tests.TestSession;

namespace Neo.Forms.Tests
{
    /// <summary>Working-hours scheduling, presence control and flexible retribution, through their forms.</summary>
    [Collection("Neo")]
    public class SchedulingTests
    {
        /// <summary>
        /// Runs action while a timer hands each modal window that opens to answer, once; message
        /// boxes are answered Yes where they ask, and their text kept in messages.
        /// </summary>
        private static List<Form> Answering(Action action, Action<Form> answer, List<string> messages)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                seen.RemoveAll(f => !f.Visible);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f.GetType().FullName.Contains("MessageBox"))
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                        if (yes != null) yes.PerformClick(); else f.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        // Outside the tick, so that a window the answer opens is answered too.
                        Form dialog = f;
                        f.BeginInvoke(new MethodInvoker(() => answer(dialog)));
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// A new work centre of the logged-in user's with its calendar (working days this month
        /// and next) and one employee working there (Ane, or Ane and Bea when two are asked for);
        /// returns the centre, calendar and employee IDs.
        /// </summary>
        internal static int[] NewCentre(string tag, int employees = 1)
        {
            using (new NHSession())
            {
                Gen_AdministrationItem centre = new Gen_AdministrationItem();
                centre.Name = "Centro " + tag;
                centre.Type = new Gen_AdministrationParameterTypeDao().Load("CT");
                new Gen_AdministrationItemDao().Insert(centre);
                Orh_Hol_WorkingCalendar calendar = new Orh_Hol_WorkingCalendar();
                calendar.CalendarName = "Calendario " + tag;
                new Orh_Hol_WorkingCalendarDao().Insert(calendar);
                new R_Hol_WorkingCalendar_WorkCenterDao().Insert(new R_Hol_WorkingCalendar_WorkCenter(
                    new R_Hol_WorkingCalendar_WorkCenter.DomainObjectID(calendar.ID, centre.ID)));
                new R_Gen_User_CenterDao().Insert(new R_Gen_User_Center(new R_Gen_User_Center.DomainObjectID(Program.User.User.ID, centre.ID)));
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                for (DateTime d = first; d < first.AddMonths(2); d = d.AddDays(1))
                {
                    Orh_Hol_WorkingCalendarsDay day = new Orh_Hol_WorkingCalendarsDay();
                    day.BeginDay = d;
                    day.EndDay = d;
                    day.Hours = 8;
                    day.Shift1Start = new DateTime(1900, 1, 1, 8, 0, 0);
                    day.Shift1End = new DateTime(1900, 1, 1, 16, 0, 0);
                    day.SchedulingType = 'L';
                    day.WorkingCalendar = calendar;
                    new Orh_Hol_WorkingCalendarsDayDao().Insert(day);
                }
                List<Orh_Emp_Employee> emps = new List<Orh_Emp_Employee>();
                foreach (string name in new[] { "Ane", "Bea" }.Take(employees))
                {
                    Orh_Emp_Employee emp = new Orh_Emp_Employee();
                    emp.Code = tag;
                    emp.Name = name;
                    emp.Surname = "Plan " + tag;
                    emp.Status = 'A';
                    emp.WorkCenter = centre;
                    new Orh_Emp_EmployeeDao().Save(emp);
                    Orh_Emp_EmployeeInOut inOut = new Orh_Emp_EmployeeInOut(new Orh_Emp_EmployeeInOut.DomainObjectID(emp.ID, first.AddYears(-1)));
                    inOut.Employee = emp;
                    inOut.EmpContractCenter = centre;
                    inOut.DailyPercent = 100;
                    new Orh_Emp_EmployeeInOutDao().Insert(inOut);
                    emps.Add(emp);
                }
                NHSession.FlushSession();
                return new[] { centre.ID, calendar.ID }.Concat(emps.Select(e => e.ID)).ToArray();
            }
        }

        /// <summary>The planning form as MDIMain opens it, on the given centre.</summary>
        private static WorkingHoursSchedulingForm OpenPlanning(int centreID)
        {
            WorkingHoursSchedulingForm form = null;
            Answering(() =>
            {
                form = new WorkingHoursSchedulingForm(0);
                form.Show();
                ((ComboBoxTool)((UltraToolbarsManager)Field(form, "ultraToolbarsManager1")).Tools["cmbWorkCenter"]).Value = centreID;
                Application.DoEvents();
            }, d => d.Close(), new List<string>());
            return form;
        }

        /// <summary>
        /// A new centre (NewCentre, with its employees) tagged letter and a number, its planning form
        /// open while body runs (with the form, the IDs and the tag), closed after; returns the IDs.
        /// </summary>
        private static int[] OnPlanning(string letter, Action<WorkingHoursSchedulingForm, int[], string> body, int employees = 1)
        {
            TestSession.Start();
            string tag = letter + DateTime.Now.Ticks % 100000000;
            int[] ids = NewCentre(tag, employees);
            WorkingHoursSchedulingForm form = OpenPlanning(ids[0]);
            try { body(form, ids, tag); }
            finally { Answering(form.Close, d => d.Close(), new List<string>()); }
            return ids;
        }

        /// <summary>Double-clicks an empty place of day in the day view, as AddAppointment is reached.</summary>
        private static void DoubleClickSlot(WorkingHoursSchedulingForm form, DateTime day)
        {
            UltraCalendarInfo info = (UltraCalendarInfo)Field(form, "ultraCalendarInfo1");
            typeof(WorkingHoursSchedulingForm).GetField("_lastClickedDay", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, info.GetDay(day, true));
            typeof(WorkingHoursSchedulingForm).GetField("_lastClickedAppointment", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, null);
            Call(form, "AddAppointment", form, EventArgs.Empty);
        }

        /// <summary>Checks every employee of the new-planning dialog, 10:00 to 11:00, and saves; warnings are ignored.</summary>
        private static void PlanAll(Form dialog, List<DataTable> warnings)
        {
            if (dialog is NewEmployeeSchedulingForm)
            {
                CheckedListBox list = (CheckedListBox)Field(dialog, "checkedListBoxEmployees");
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, true);
                ((DateTimePicker)Field(dialog, "timePickerFrom1")).Value = DateTime.Today.AddHours(10);
                ((DateTimePicker)Field(dialog, "timePickerTo1")).Value = DateTime.Today.AddHours(11);
                ((Button)Field(dialog, "btnSave")).PerformClick();
            }
            else if (dialog is WarningsForm)
            {
                warnings.Add(null);
                ((RadioButton)Field(dialog, "rbIgnore")).Checked = true;
                ((Button)Field(dialog, "btnContinue")).PerformClick();
            }
            else
            {
                dialog.Close();
            }
        }

        [Fact]
        public void HoursPlannedComeBackInTheCalendarAndInTheWarningsWhenPlannedAgain()
        {
            OnPlanning("P", (form, ids, tag) =>
            {
                List<string> messages = new List<string>();
                List<DataTable> warnings = new List<DataTable>();
                Answering(() => DoubleClickSlot(form, DateTime.Today), d => PlanAll(d, warnings), messages);
                UltraCalendarInfo info = (UltraCalendarInfo)Field(form, "ultraCalendarInfo1");
                Assert.Single(info.Appointments.Cast<Appointment>(), a => a.Subject.Contains("Plan " + tag) && a.StartDateTime.Date == DateTime.Today);
                Assert.Empty(warnings);

                // The same employee on the same day again breaks the one-shift rule: warned.
                Answering(() => DoubleClickSlot(form, DateTime.Today), d => PlanAll(d, warnings), messages);
                Assert.Single(warnings);
            });
        }

        [Fact]
        public void TheMassiveAssignmentsTimeEditorsTakeHoursAndMinutes()
        {
            TestSession.Start();
            WorkingHoursSchedulingForm form = OpenPlanning(NewCentre("M" + DateTime.Now.Ticks % 100000000)[0]);
            try
            {
                ((Infragistics.Win.UltraWinTabControl.UltraTabControl)Field(form, "ultraTabControlRight")).Tabs["Assignment"].Selected = true;
                Application.DoEvents();
                ZalnoTra.NeoTimePicker from = (ZalnoTra.NeoTimePicker)Field(form, "neoTimePickerFrom1");
                DateTimePicker box = (DateTimePicker)Field(from, "ultraDateTimeEditor1");
                // Typed into the box as a user does.
                box.Text = "08:30";
                Assert.Equal("08:30", box.Text);
                Assert.Equal(new TimeSpan(8, 30, 0), from.Value.TimeOfDay);
            }
            finally
            {
                Answering(form.Close, d => d.Close(), new List<string>());
            }
        }

        [Fact]
        public void TheMassiveAssignmentPlansTheTickedDaysAndDeletesThemAgain()
        {
            OnPlanning("A", (form, ids, tag) =>
            {
                DateTime monday = DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7);
                Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlRight");
                tabs.Tabs["Assignment"].Selected = true;
                Field<ZalnoTra.NeoDatePicker>(form, "datePickerBegin").Value = monday;
                Field<ZalnoTra.NeoDatePicker>(form, "datePickerEnd").Value = monday.AddDays(6);
                ZalnoTra.NeoListBox action = Field<ZalnoTra.NeoListBox>(form, "neoListBoxAction");
                action.SelectedItemTag = "ACTION_ADD_MASSIVE";
                // Monday to Friday, ticked where the add action shows them, 09:00 to 17:00.
                foreach (string day in new[] { "cbMonday", "cbTuesday", "cbWednesday", "cbThursday", "cbFriday" })
                {
                    Assert.True(Field<CheckBox>(form, day).Visible);
                    Field<CheckBox>(form, day).Checked = true;
                }
                Field<ZalnoTra.NeoTimePicker>(form, "neoTimePickerFrom1").Value = DateTime.Today.AddHours(9);
                Field<ZalnoTra.NeoTimePicker>(form, "neoTimePickerTo1").Value = DateTime.Today.AddHours(17);
                Field<ZalnoTra.NeoTimePicker>(form, "neoTimePickerFrom2").Value = DateTime.Today;
                Field<ZalnoTra.NeoTimePicker>(form, "neoTimePickerTo2").Value = DateTime.Today;
                Assert.Equal(1, Tick(Field<ZalnoTra.NeoUltraTree>(form, "neoUltraTree1").treeView, n => n.Tag.ToString() == ids[2] + "-E"));
                // Apply stands on the Filter tab.
                tabs.Tabs["Filter"].Selected = true;
                Button apply = Field<Button>(form, "btnApply");
                Answering(apply.PerformClick, d => d.Close(), new List<string>());
                using (new NHSession())
                {
                    List<Orh_Sch_EmployeeScheduleRequest> planned = new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], monday, monday.AddDays(6), ids[1]);
                    Assert.Equal(5, planned.Count);
                    Assert.All(planned, r => Assert.True(r.DayDate < monday.AddDays(5) && r.Start.Hour == 9 && r.End.Hour == 17));
                }

                action.SelectedItemTag = "ACTION_DELETE_MASSIVE";
                Answering(apply.PerformClick, d => d.Close(), new List<string>());
                using (new NHSession())
                {
                    Assert.Empty(new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], monday, monday.AddDays(6), ids[1]));
                }
            });
        }

        [Fact]
        public void TheTableGroupsThePlanningByTheDayChosenInGroupBy()
        {
            OnPlanning("G", (form, ids, tag) =>
            {
                // Ane and Bea planned on two days of the week the table shows (today's).
                DateTime[] days = new[] { DateTime.Today, DateTime.Today.AddDays(DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? -1 : 1) }.OrderBy(d => d).ToArray();
                foreach (DateTime day in days)
                {
                    Answering(() => DoubleClickSlot(form, day), d => PlanAll(d, new List<DataTable>()), new List<string>());
                }
                // Chosen in the Filter tab's list, then applied as the table is shown.
                Field<ZalnoTra.NeoListBox>(form, "neoListBoxGroupBy").SelectedItemTag = "GROUPBYDAY";
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
                Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnTableView"], null)), d => d.Close(), new List<string>());
                UltraGrid grid = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGrid1").Grid;
                // Grouped by the date alone, the rows of each day sorted by name.
                Assert.Equal(new[] { "DateColumn" }, grid.DisplayLayout.Bands[0].SortedColumns.Cast<UltraGridColumn>().Where(c => c.IsGroupByColumn).Select(c => c.Key));
                Assert.Equal(days.SelectMany(d => new[] { d + " Plan " + tag + ", Ane", d + " Plan " + tag + ", Bea" }),
                    grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["DateColumn"].Value + " " + r.Cells["EmpNameColumn"].Value));
            }, 2);
        }

        [Fact]
        public void PlanningInAClosedWeekIsRefused()
        {
            OnPlanning("C", (form, ids, tag) =>
            {
                List<string> messages = new List<string>();
                List<DataTable> warnings = new List<DataTable>();
                // The week of today, the clicked day, is closed as btnCloseScheduling does.
                Answering(() => Call(form, "CloseSchedule"), d => d.Close(), messages);
                Answering(() => DoubleClickSlot(form, DateTime.Today), d => PlanAll(d, warnings), messages);
                UltraCalendarInfo info = (UltraCalendarInfo)Field(form, "ultraCalendarInfo1");
                Assert.DoesNotContain(info.Appointments.Cast<Appointment>(), a => a.Subject.Contains("Plan " + tag));
                using (new NHSession())
                {
                    Assert.Empty(new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1]));
                }
            });
        }

        [Fact]
        public void RealityRecordedBeyondThePlannedHourYieldsExtraHoursToPay()
        {
            int[] ids = OnPlanning("R", (planning, created, tag) =>
                Answering(() => DoubleClickSlot(planning, DateTime.Today), d => PlanAll(d, new List<DataTable>()), new List<string>()));

            List<string> messages = new List<string>();
            OnPresenceControl(ids, messages, (form, grid) =>
            {
                Func<string, UltraGridRow> row = type => grid.Rows.Cast<UltraGridRow>().Single(r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == ids[2]
                    && Convert.ToDateTime(r.Cells["DateColumn"].Value) == DateTime.Today && r.Cells["TypeOfRowColumn"].Value.ToString() == Field<string>(form, type));

                // The planned day is recorded as worked (10:00 to 11:00), then one more hour at 12:00:
                // that hour's cell, brought into view as the active cell, is right-clicked and its menu gives 1.
                Answering(() => Call(form, "neoUltraGrid1_clickCellButtonEvent", grid, new CellEventArgs(row("PresenceControlForm_str_strPlanning").Cells["btnCell"])),
                    d => ((Button)Field(d, "btnCreate")).PerformClick(), messages);
                UltraGridCell noon = Hour(form, row("PresenceControlForm_str_strReality"), 12);
                noon.Activate();
                ClickCell(grid, noon.Row.Index, noon.Column.Key, MouseButtons.Right);
                Answering(((ToolStripMenuItem)Field(form, "cMenuItem1")).PerformClick, d => d.Close(), messages);

                using (new NHSession())
                {
                    List<Orh_Sch_ExtraHoursToPay> extra = new Orh_Sch_ExtraHoursToPayDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1]);
                    Assert.Equal(1.0, Assert.Single(extra).DayHoursToPay);
                }
            });
        }

        [Fact]
        public void AnHourGivenNextToAPlannedShiftFromTheTablesMenuLengthensTheShift()
        {
            OnPlanning("J", (form, ids, tag) =>
            {
                Answering(() => DoubleClickSlot(form, DateTime.Today), d => PlanAll(d, new List<DataTable>()), new List<string>());
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
                Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnTableView"], null)), d => d.Close(), new List<string>());
                UltraGrid grid = Field<ZalnoTra.NeoUltraGrid>(form, "neoUltraGrid1").Grid;
                UltraGridRow row = grid.Rows.Cast<UltraGridRow>().Single(r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == ids[2]
                    && Convert.ToDateTime(r.Cells["DateColumn"].Value) == DateTime.Today);

                // The empty 11:00 cell, just after the 10:00 to 11:00 shift, is right-clicked and its menu gives 1.
                UltraGridCell eleven = Hour(form, row, 11);
                eleven.Activate();
                ClickCell(grid, row.Index, eleven.Column.Key, MouseButtons.Right);
                Answering(Field<ContextMenuStrip>(form, "cMenu").Items[4].PerformClick, d => d.Close(), new List<string>());
                using (new NHSession())
                {
                    Orh_Sch_EmployeeScheduleRequest shift = Assert.Single(new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1]));
                    Assert.Equal("10:00-12:00", shift.Start.ToString("HH:mm") + "-" + shift.End.ToString("HH:mm"));
                }
            });
        }

        [Fact]
        public void AddingEmployeesOverARangeWhoseLastWeekIsClosedIsRefused()
        {
            OnPlanning("K", (form, ids, tag) =>
            {
                List<string> messages = new List<string>();
                // The week of today is closed; the range starts a week before it, in an open week.
                Answering(() => Call(form, "CloseSchedule"), d => d.Close(), messages);
                Field<ZalnoTra.NeoDatePicker>(form, "datePickerBegin").Value = DateTime.Today.AddDays(-7);
                Field<ZalnoTra.NeoDatePicker>(form, "datePickerEnd").Value = DateTime.Today;
                messages.Clear();
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
                List<Form> seen = Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnAdd"], null)), d => d.Close(), messages);
                Assert.DoesNotContain(seen, f => f is TreeDialog);
                Assert.Equal(new[] { Field<string>(form, "WorkingHoursSchedulingForm_str_strClosedScheduling") }, messages);
            });
        }

        [Fact]
        public void PresenceControlListsTheUsersCentresWithACalendarAndLeavesOutOneWithout()
        {
            TestSession.Start();
            string tag = "W" + DateTime.Now.Ticks % 100000000;
            int[] planned = NewCentre(tag);
            int[] bare = NewCentre(tag + "b");
            using (new NHSession())
            {
                new R_Hol_WorkingCalendar_WorkCenterDao().Delete(new R_Hol_WorkingCalendar_WorkCenterDao().Load(
                    new R_Hol_WorkingCalendar_WorkCenter.DomainObjectID(bare[1], bare[0])));
                NHSession.FlushSession();
            }

            // As MDIMain opens it for a centre's manager.
            PresenceControlForm form = null;
            Answering(() => { form = new PresenceControlForm(0); form.Show(); }, d => d.Close(), new List<string>());
            try
            {
                List<int> centres = ((ComboBoxTool)((UltraToolbarsManager)Field(form, "ultraToolbarsManager1")).Tools["cmbWorkCenter"])
                    .ValueList.ValueListItems.Cast<ValueListItem>().Select(i => Convert.ToInt32(i.DataValue)).ToList();
                Assert.Contains(planned[0], centres);
                Assert.DoesNotContain(bare[0], centres);
            }
            finally
            {
                Answering(form.Close, d => d.Close(), new List<string>());
            }
        }

        /// <summary>
        /// A new centre (NewCentre) whose employee worked today 10:00 to 11:00, and its presence control open on it
        /// as MDIMain opens it for a centre's manager, in the culture start.sh gives the program, while body runs
        /// (with the form, its grid, the IDs and the employee's reality row of today); closed after.
        /// </summary>
        private static void OnPresenceControl(string letter, Action<PresenceControlForm, UltraGrid, int[], UltraGridRow> body)
        {
            TestSession.Start();
            int[] ids = NewCentre(letter + DateTime.Now.Ticks % 100000000);
            using (new NHSession())
            {
                new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(ids[1], DateTime.Today,
                    new DateTime(1900, 1, 1, 10, 0, 0), new DateTime(1900, 1, 1, 11, 0, 0), ids[2]);
            }
            OnPresenceControl(ids, new List<string>(), (form, grid) =>
                body(form, grid, ids, grid.Rows.Cast<UltraGridRow>().Single(r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == ids[2]
                    && r.Cells["TypeOfRowColumn"].Value.ToString() == Field<string>(form, "PresenceControlForm_str_strReality"))));
        }

        /// <summary>
        /// The presence control open on the centre ids[0], as MDIMain opens it for a centre's manager, in the
        /// culture start.sh gives the program, while body runs (with the form and its grid); closed after.
        /// The messages it shows are answered and kept in messages.
        /// </summary>
        private static void OnPresenceControl(int[] ids, List<string> messages, Action<PresenceControlForm, UltraGrid> body)
        {
            PresenceControlForm form = null;
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                Answering(() =>
                {
                    form = new PresenceControlForm(0);
                    form.Show();
                    ((ComboBoxTool)((UltraToolbarsManager)Field(form, "ultraToolbarsManager1")).Tools["cmbWorkCenter"]).Value = ids[0];
                    Application.DoEvents();
                }, d => d.Close(), messages);
                body(form, ((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGrid1")).Grid);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                if (form != null) Answering(form.Close, d => d.Close(), new List<string>());
            }
        }

        /// <summary>The cell of the hour on the row of the presence control's grid or the planning's table.</summary>
        private static UltraGridCell Hour(Form form, UltraGridRow row, int hour)
        {
            return row.Cells[(int)Field(form, "_first_column") + hour - (int)Field(form, "_first_hour")];
        }

        [Fact]
        public void TheExtraHoursViewListsAWorkedEmployeeWhenNoExtraHoursAreToBePaid()
        {
            // Worked today 10:00 to 11:00 as planned: nothing to pay.
            int[] ids = OnPlanning("H", (planning, created, tag) =>
                Answering(() => DoubleClickSlot(planning, DateTime.Today), d => PlanAll(d, new List<DataTable>()), new List<string>()));
            using (new NHSession())
            {
                new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(ids[1], DateTime.Today,
                    new DateTime(1900, 1, 1, 10, 0, 0), new DateTime(1900, 1, 1, 11, 0, 0), ids[2]);
            }
            OnPresenceControl(ids, new List<string>(), (form, grid) =>
            {
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
                Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnNewExtraHoursView"], null)), d => d.Close(), new List<string>());
                UltraGridRow month = Assert.Single(grid.Rows.Cast<UltraGridRow>(), r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == ids[2]);
                Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), Convert.ToDateTime(month.Cells["MonthColumn"].Value));
            });
        }

        [Fact]
        public void TheAllCentresExtraHoursViewGivesEachCentresRowItsOwnRealHours()
        {
            TestSession.Start();
            string tag = "K" + DateTime.Now.Ticks % 100000000;
            int[] home = NewCentre(tag), other = NewCentre(tag + "o");
            // Ane worked an hour at her centre and two at the other today, with an extra hour to pay at each.
            using (new NHSession())
            {
                foreach (int[] worked in new[] { new[] { home[1], 10, 11 }, new[] { other[1], 12, 14 } })
                {
                    new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(worked[0], DateTime.Today,
                        new DateTime(1900, 1, 1, worked[1], 0, 0), new DateTime(1900, 1, 1, worked[2], 0, 0), home[2]);
                    new Orh_Sch_ExtraHoursToPayDao().Insert(new Orh_Sch_ExtraHoursToPay { DayDate = DateTime.Today, DayHoursToPay = 1, Status = 'C',
                        Employee = new Orh_Emp_EmployeeDao().Load(home[2]), WorkingCalendar = new Orh_Hol_WorkingCalendarDao().Load(worked[0]) });
                }
                NHSession.FlushSession();
            }

            // As MDIMain opens it for human resources.
            PresenceControlForm form = null;
            Answering(() => { form = new PresenceControlForm(1); form.Show(); }, d => d.Close(), new List<string>());
            try
            {
                UltraToolbarsManager bar = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1");
                Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnNewExtraHoursViewAllCenters"], null)), d => d.Close(), new List<string>());
                Func<int, double> real = centre => Convert.ToDouble(((ZalnoTra.NeoUltraGrid)Field(form, "neoUltraGrid1")).Grid.Rows.Cast<UltraGridRow>()
                    .Single(r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == home[2] && r.Cells["WorkCenterIDColumn"].Value.ToString() == centre.ToString()).Cells["RealTotalColumn"].Value);
                Assert.Equal(1.0, real(home[0]));
                Assert.Equal(2.0, real(other[0]));
            }
            finally
            {
                Answering(form.Close, d => d.Close(), new List<string>());
            }
        }

        [Fact]
        public void TwoAdjacentHoursDoubleClickedOnThePresenceControlMakeOneRealityThatClearsByHalfHours()
        {
            OnPresenceControl("D", (form, grid, ids, row) =>
            {
                // Each hour is double-clicked as the mouse gives it to the grid: two clicks, then the double-click.
                Func<int, string[]> doubleClick = hour =>
                {
                    UltraGridCell cell = Hour(form, row, hour);
                    cell.Activate();
                    ClickCell(grid, row.Index, cell.Column.Key);
                    ClickCell(grid, row.Index, cell.Column.Key);
                    Answering(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(((DataGridView)grid).Columns[cell.Column.Key].Index, row.Index) }), d => d.Close(), new List<string>());
                    using (new NHSession())
                        return new Orh_Sch_EmployeeScheduleRealityDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1])
                            .Select(r => r.Start.ToString("HH:mm") + "-" + r.End.ToString("HH:mm")).OrderBy(t => t).ToArray();
                };
                doubleClick(12);
                Assert.Equal(new[] { "10:00-11:00", "12:00-14:00" }, doubleClick(13));
                Assert.Equal(1.0, Convert.ToDouble(Hour(form, row, 12).Value));
                Assert.Equal(1.0, Convert.ToDouble(Hour(form, row, 13).Value));
                // A full hour goes to its half, the half hour to nothing.
                Assert.Equal(new[] { "10:00-11:00", "12:00-13:30" }, doubleClick(13));
                Assert.Equal(0.5, Convert.ToDouble(Hour(form, row, 13).Value));
                Assert.Equal(new[] { "10:00-11:00", "12:00-13:00" }, doubleClick(13));
                Assert.Equal(0.0, Convert.ToDouble(Hour(form, row, 13).Value));
            });
        }

        [Fact]
        public void ClearingTheDayExtraHoursWhileNightOnesRemainStoresNoDayHours()
        {
            OnPresenceControl("Z", (form, grid, ids, row) =>
            {
                List<string> messages = new List<string>();
                // Half an hour of day and half of night extra hours are typed in, then the day ones cleared.
                foreach (Tuple<string, double> entry in new[] { Tuple.Create("ExtraDayHoursColumn", 0.5), Tuple.Create("ExtraNightHoursColumn", 0.5), Tuple.Create("ExtraDayHoursColumn", 0.0) })
                {
                    Answering(() =>
                    {
                        row.Cells[entry.Item1].Value = entry.Item2;
                        Call(form, "neoUltraGrid1_afterCellUpdateEvent", grid, new CellEventArgs(row.Cells[entry.Item1]));
                    }, d => d.Close(), messages);
                }
                using (new NHSession())
                {
                    Assert.Empty(messages);
                    Orh_Sch_ExtraHoursToPay extra = Assert.Single(new Orh_Sch_ExtraHoursToPayDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1]));
                    Assert.Equal(0.5, extra.NightHoursToPay);
                    Assert.Equal(0.0, extra.DayHoursToPay ?? 0.0);
                }
            });
        }

        [Fact]
        public void TheWeeklySummaryShowsAfterThePresenceGridWasScrolledToAnHourBeingEdited()
        {
            OnPresenceControl("S", (form, grid, ids, row) =>
            {
                // The last hour is brought into view as the active cell and clicked into.
                UltraGridCell late = Hour(form, row, 23);
                late.Activate();
                ClickCell(grid, row.Index, late.Column.Key);
                Assert.True(grid.IsCurrentCellInEditMode);

                UltraToolbarsManager bar = (UltraToolbarsManager)Field(form, "ultraToolbarsManager1");
                Answering(() => Call(form, "ultraToolbarsManager1_ToolClick", bar, new ToolClickEventArgs(bar.Tools["btnWeeklySummaryView"], null)), d => d.Close(), new List<string>());
                Assert.Contains(grid.Rows.Cast<UltraGridRow>(), r => Convert.ToInt32(r.Cells["EmpIDColumn"].Value) == ids[2]);
            });
        }

        /// <summary>The points of the navigation calendar that fall on the day, as its hit test finds them.</summary>
        private static List<System.Drawing.Point> DayBox(UltraMonthViewMulti calendar, DateTime day)
        {
            List<System.Drawing.Point> box = new List<System.Drawing.Point>();
            for (int x = 0; x < calendar.Width; x++)
                for (int y = 0; y < calendar.Height; y++)
                {
                    MonthCalendar.HitTestInfo hit = calendar.HitTest(x, y);
                    if (hit.HitArea == MonthCalendar.HitArea.Date && hit.Time.Date == day) box.Add(new System.Drawing.Point(x, y));
                }
            Assert.NotEmpty(box);
            return box;
        }

        /// <summary>A click on the point, as the mouse gives it to the control: down, then up.</summary>
        private static void ClickAt(Control control, System.Drawing.Point point)
        {
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { click });
        }

        [Fact]
        public void ADayClickedOnTheNavigationCalendarIsDrawnAndMovesThePresenceControlToItsWeek()
        {
            OnPresenceControl("N", (form, grid, ids, row) =>
            {
                UltraMonthViewMulti calendar = (UltraMonthViewMulti)Field(form, "ultraMonthViewMulti1");
                DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1);
                List<System.Drawing.Point> box = DayBox(calendar, day);
                using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(calendar.Width, calendar.Height))
                {
                    calendar.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, calendar.Width, calendar.Height));
                    Assert.Contains(box, p => shot.GetPixel(p.X, p.Y).GetBrightness() < 0.4);
                }
                ClickAt(calendar, box[box.Count / 2]);
                Assert.Equal(day.AddDays(-(((int)day.DayOfWeek + 6) % 7)), ((ZalnoTra.NeoDatePicker)Field(form, "neoDatePickerFrom")).Value.Date);
            });
        }

        [Fact]
        public void ThePresenceControlsGridReachesTheTabsDockedOnItsRight()
        {
            OnPresenceControl("L", (form, grid, ids, row) =>
            {
                // No empty area between them: only the docked areas' one-pixel borders.
                Control tabs = Field<Control>(form, "ultraTabControlRight");
                Assert.InRange(tabs.RectangleToScreen(tabs.ClientRectangle).Left - grid.RectangleToScreen(grid.ClientRectangle).Right, 0, 4);
            });
        }

        [Fact]
        public void ADayClickedOnThePlanningsNavigationCalendarIsTheDayItsDayViewShows()
        {
            OnPlanning("V", (form, ids, tag) =>
            {
                UltraMonthViewMulti calendar = (UltraMonthViewMulti)Field(form, "ultraMonthViewMulti1");
                DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 15).AddMonths(1);
                List<System.Drawing.Point> box = DayBox(calendar, day);
                Answering(() => ClickAt(calendar, box[box.Count / 2]), d => d.Close(), new List<string>());
                UltraDayView dayView = (UltraDayView)Field(form, "ultraDayView1");
                using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(dayView.Width, dayView.Height))
                    dayView.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, dayView.Width, dayView.Height));
                Assert.Equal(day, dayView.GetDayFromPoint(dayView.Width / 2, dayView.Height / 2).Date);
            });
        }

        [Fact]
        public void AShiftEditedFromThePlanningIsSavedAndSaidSo()
        {
            OnPlanning("E", (form, ids, tag) =>
            {
                List<string> messages = new List<string>();
                List<DataTable> warnings = new List<DataTable>();
                Answering(() => DoubleClickSlot(form, DateTime.Today), d => PlanAll(d, warnings), messages);
                Appointment shift = ((UltraCalendarInfo)Field(form, "ultraCalendarInfo1")).Appointments.Cast<Appointment>().Single(a => a.Subject.Contains("Plan " + tag));
                typeof(WorkingHoursSchedulingForm).GetField("_lastClickedAppointment", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, shift);

                // The edit dialog moves the start to 09:00 and saves; when it is shown again, it is cancelled.
                messages.Clear();
                Answering(() => Call(form, "EditSelectedAppointment", form, EventArgs.Empty), d =>
                {
                    if (!(d is EditEmployeeSchedulingForms)) { PlanAll(d, warnings); return; }
                    ((DateTimePicker)Field(d, "timePickerFrom")).Value = DateTime.Today.AddHours(9);
                    ((Button)Field(d, "btnSave")).PerformClick();
                    if (d.DialogResult != DialogResult.Yes) d.BeginInvoke(new MethodInvoker(((Button)Field(d, "btnCancel")).PerformClick));
                }, messages);

                Assert.Equal(new[] { Field<string>(form, "WorkingHoursSchedulingForm_str_strSuccessfulChange") }, messages);
                using (new NHSession())
                {
                    Assert.Equal(9, Assert.Single(new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(ids[2], DateTime.Today, DateTime.Today, ids[1])).Start.Hour);
                }
            });
        }

        [Fact]
        public void TheAddEmployeeTreeListsTheCentreOnce()
        {
            OnPlanning("T", (form, ids, tag) =>
            {
                // As the toolbar's Add opens it, on this week.
                List<string> centres = new List<string>();
                Answering(() => Call(form, "AddEmployeeByDates", DateTime.Today, DateTime.Today.AddDays(6)), d =>
                {
                    foreach (UltraTreeNode node in ((ZalnoTra.NeoUltraTree)Field(d, "neoUltraTree1")).RootNodes[0].Nodes) centres.Add(node.Text);
                    ((Button)Field(d, "btnCancel")).PerformClick();
                }, new List<string>());
                Assert.Single(centres, "Centro " + tag);
            });
        }

        [Fact]
        public void TheEmployeeTreeListsOneWhoseContractStartsInTheWeekAndEndsAfterIt()
        {
            OnPlanning("W", (form, ids, tag) =>
            {
                DateTime begin = DateTime.Today, end = DateTime.Today.AddDays(6);
                JobTests.Insert("UPDATE Orh_Emp_EmployeeInOut SET pk_EmployeeInOutInDate = @p0, OutDate = @p1 WHERE fk_EmployeeInOutEmployeeId = @p2",
                    begin.AddDays(2), end.AddDays(30), ids[2]);
                Call(form, "LoadEmployeesTreeByDates", begin, end);
                Assert.NotNull(((ZalnoTra.NeoUltraTree)Field(form, "neoUltraTree1")).GetNodeByKey(ids[2] + "-E"));
            });
        }

        [Fact]
        public void ATimeManagementAdministratorGetsTheWeekButtonsAndTheHumanResourcesPresenceControl()
        {
            TestSession.Start();
            NewCentre("TA");
            R_Gen_User_Privilege privilege = new R_Gen_User_Privilege(new R_Gen_User_Privilege.DomainObjectID(Program.User.User.ID, "WEB_TIMEMANAGEMENT_ADMINISTRATOR"));
            privilege.PrivilegeValue = 1;
            using (new NHSession())
            {
                new R_Gen_User_PrivilegeDao().Insert(privilege);
                NHSession.FlushSession();
            }
            MDIMain main = null;
            try
            {
                main = TestSession.OpenMain(MDIMain.NAV_SCHEDULING_PRESENCECONTROL_RRHH);
                Assert.True(Field<UltraToolbarsManager>(main, "ultraToolbarsManager1").Ribbon.Tabs["ribbonTabScheduling"]
                    .Groups["ribbonGroupScheduling"].Tools.Exists(MDIMain.NAV_SCHEDULING_PRESENCECONTROL_RRHH));
                // The planning of all centres may inform that it cannot show them together: answered.
                TestSession.Answering(() => Call(main, "ManageNavigation", MDIMain.NAV_SCHEDULING_WORKINGHOURS, MDIMain.NAV_SCHEDULING_WORKINGHOURS), null);
                UltraToolbarsManager planning = Field<UltraToolbarsManager>(main.MdiChildren.OfType<WorkingHoursSchedulingForm>().Single(), "ultraToolbarsManager1");
                Assert.True(planning.Tools["btnCloseScheduling"].SharedProps.Visible);
                Assert.True(planning.Tools["btnOpenScheduling"].SharedProps.Visible);
            }
            finally
            {
                if (main != null) TestSession.CloseMain(main);
                using (new NHSession())
                {
                    new R_Gen_User_PrivilegeDao().Delete(privilege);
                    NHSession.FlushSession();
                }
            }
        }

        [Fact]
        public void EachFlexibleRetributionToolOpensItsForm()
        {
            MDIMain main = TestSession.OpenMain(MDIMain.NAV_FLEX_RET_PERIODS);
            try
            {
                RibbonTab tab = Field<UltraToolbarsManager>(main, "ultraToolbarsManager1").Ribbon.Tabs["ribbonTabFlexibleRetribution"];
                foreach (RibbonGroup group in tab.Groups)
                {
                    foreach (ToolBase tool in group.Tools)
                    {
                        TestSession.Answering(() => Call(main, "ManageNavigation", tool.Key, tool.Key), null);
                        Assert.Contains(main.MdiChildren, f => (string)f.Tag == tool.Key);
                    }
                }
            }
            finally
            {
                TestSession.CloseMain(main);
            }
        }

        [Fact]
        public void CopyingACalendarGivesTheTargetCentreItsDays()
        {
            TestSession.Start();
            string tag = "K" + DateTime.Now.Ticks % 100000000;
            int[] source = NewCentre(tag);
            Gen_AdministrationItem target = new Gen_AdministrationItem();
            using (new NHSession())
            {
                target.Name = "Destino " + tag;
                target.Type = new Gen_AdministrationParameterTypeDao().Load("CT");
                new Gen_AdministrationItemDao().Insert(target);
                new R_Gen_User_CenterDao().Insert(new R_Gen_User_Center(new R_Gen_User_Center.DomainObjectID(Program.User.User.ID, target.ID)));
                NHSession.FlushSession();
            }
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // As MDIMain opens it for a user of his centres.
            WorkCenterCopyCalendarsForm form = new WorkCenterCopyCalendarsForm(new R_Gen_User_CenterDao().GetActiveWorkCenters(Program.User.User.ID, false));
            form.Show();
            try
            {
                ((ZalnoTra.NeoListBox)Field(form, "cmbWorkCenter")).SelectedItemTag = source[0].ToString();
                ((ZalnoTra.NeoDatePicker)Field(form, "beginDate")).Value = first;
                ((ZalnoTra.NeoDatePicker)Field(form, "EndDate")).Value = first.AddDays(6);
                UltraListView targets = (UltraListView)Field(form, "ultraListView");
                targets.Items.Cast<UltraListViewItem>().Single(i => i.Key == target.ID.ToString()).CheckState = CheckState.Checked;
                List<string> messages = new List<string>();
                Answering(() => Call(form, "btnAccept_Click", form, EventArgs.Empty), d => d.Close(), messages);

                using (new NHSession())
                {
                    Assert.Equal(7, new Orh_Hol_WorkingCalendarsDayDao().ListByDates(target.ID, first, first.AddDays(6)).Count);
                }
            }
            finally
            {
                if (!form.IsDisposed) form.Close();
            }
        }

        [Fact]
        public void FlexRetPeriodWithAProductSavedInAddEditComesBack()
        {
            TestSession.Start();
            Orh_Rec_FlexRetProduct product = new Orh_Rec_FlexRetProduct();
            product.Name = "Seguro medico";
            product.Type = Orh_Rec_FlexRetProduct.ProductType.Common;
            product.Periodicity = Orh_Rec_FlexRetProduct.ProductPeriodicity.OnceEveryMonth;
            product.Status = Orh_Rec_FlexRetProduct.ProductStatus.Active;
            using (new NHSession())
            {
                new Orh_Rec_FlexRetProductDao().Save(product);
                NHSession.FlushSession();
            }

            // As FlexRetPeriodsForm.AddNewPeriod opens it.
            FlexRetPeriodsAddEdit form = new FlexRetPeriodsAddEdit();
            form.Text = "Nuevo periodo";
            form.Show();
            try
            {
                ((TextBox)Field(form, "tbNotes")).Text = "Periodo de prueba";
                typeof(FlexRetPeriodsAddEdit).GetMethod("TreeDialog_FlexRetProductsAccepted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, new TreeDialog.FlexRetProductsAcceptEventArgs(new List<Orh_Rec_FlexRetProduct> { product }) });
                form.SaveChanges();

                int periodID = ((Orh_Rec_FlexRetPeriod)Field(form, "currentPeriod")).ID;
                using (new NHSession())
                {
                    Orh_Rec_FlexRetPeriod period = new Orh_Rec_FlexRetPeriodDao().Load(periodID);
                    Assert.Equal("Periodo de prueba", period.Remarks);
                    Assert.NotNull(new R_Rec_FlexRetPeriod_FlexRetProductDao().Load(
                        new R_Rec_FlexRetPeriod_FlexRetProduct.DomainObjectID(periodID, product.ID)));
                }
            }
            finally
            {
                form.Close();
            }
        }
    }
}

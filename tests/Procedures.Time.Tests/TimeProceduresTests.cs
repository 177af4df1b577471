using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using Xunit;
using F = Procedures.Time.Tests.TimeDatabaseFixture;

namespace Procedures.Time.Tests
{
    /// <summary>
    /// The time-management jobs through their DAO methods, as the scheduling and presence
    /// control forms call them. Each test uses its own weeks of 2031 so they do not meet.
    /// </summary>
    [Collection("database")]
    public class TimeProceduresTests : IClassFixture<TimeDatabaseFixture>
    {
        private static DateTime T(int hour) { return new DateTime(1900, 1, 1, hour, 0, 0); }

        private static List<int> Codes(DataTable warnings)
        {
            return warnings.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CodeID"])).ToList();
        }

        [Fact]
        public void PlanningAnEmployeeWarnsOfOverlapsHolidaysAndListsTheShifts()
        {
            var dao = new Orh_Sch_EmployeeScheduleRequestDao();
            var calendarDays = new Orh_Hol_WorkingCalendarsDayDao();
            DateTime monday = new DateTime(2031, 3, 3);
            calendarDays.AddSchedulingToDay(F.CalendarA, monday.AddDays(4), 'H', null, null, null, null);

            Assert.True(dao.AddEmployeeIndividualScheduleCheckingWarnings(F.CalendarA, monday, T(8), T(12), F.EmpID));

            DataTable overlap = dao.CheckWarningsAddingEmployeeIndividualSchedule(F.CalendarA, monday, T(10), T(14), F.EmpID);
            Assert.Equal(new List<int> { 3 }, Codes(overlap));
            Assert.Equal("Centre A", overlap.Rows[0]["WarningWorkCenterName"].ToString());
            Assert.Equal(new List<int> { 5 }, Codes(dao.CheckWarningsAddingEmployeeIndividualSchedule(F.CalendarA, monday.AddDays(4), T(8), T(12), F.EmpID)));

            // The massive add plans only the days without warnings: not Monday (overlap), not Friday (holiday).
            Assert.True(dao.AddMassiveCheckingWarnings(F.CalendarA, monday, monday.AddDays(6), true, true, true, true, true, false, false,
                T(9), T(13), new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), new List<int> { F.EmpID }));
            DataTable grid = dao.GetScheduleGridTable(monday, monday.AddDays(6), F.CenterA, F.CalendarA, 1);
            Assert.Equal(4, grid.Rows.Count);

            DataTable summary = dao.GetWeeklySummary(monday, monday.AddDays(6), F.CenterA, F.CalendarA);
            DataRow row = summary.Rows.Cast<DataRow>().Single();
            Assert.Equal(F.EmpID, Convert.ToInt32(row["EmpID"]));
            Assert.Equal("L", row["TypeOfDay"].ToString());
            Assert.Equal(new DateTime(1900, 1, 1, 16, 0, 0), Convert.ToDateTime(row["WorkTime"].ToString()));
        }

        [Fact]
        public void ClosingAPeriodBlocksPlanningUntilItIsOpenedAgain()
        {
            var dao = new Orh_Sch_EmployeeScheduleRequestDao();
            DateTime monday = new DateTime(2031, 3, 10);

            Assert.Equal(0, dao.CloseSchedulingByDates(F.CalendarA, monday, monday.AddDays(6)).Rows.Count);
            Assert.True(dao.IsClosedSchedulingByDates(F.CalendarA, monday.AddDays(2), monday.AddDays(2)));
            // An open Sunday and a closed Monday, Monday selected: some closed, the selected day closed.
            Assert.Equal(3, dao.IsClosedSchedulingByMultipleWeekDates(F.CalendarA, monday.AddDays(-1), monday, monday));
            Assert.Contains(10, Codes(dao.CheckWarningsAddingEmployeeIndividualSchedule(F.CalendarA, monday, T(8), T(12), F.EmpID)));
            Assert.Equal("True", dao.GetClosedInfoTableByDates(F.CalendarA, monday, monday).Rows[0]["IsClosed"].ToString());
            // A closed period cannot be closed twice.
            Assert.Equal(1, dao.CloseSchedulingByDates(F.CalendarA, monday, monday.AddDays(6)).Rows.Count);

            Assert.Equal(0, dao.OpenSchedulingByDates(F.CalendarA, monday, monday.AddDays(6)).Rows.Count);
            Assert.False(dao.IsClosedSchedulingByDates(F.CalendarA, monday, monday.AddDays(6)));
        }

        [Fact]
        public void RecordingARealityDerivesTheExtraHoursToPayAndHumanResourcesValidatesThePayment()
        {
            var requests = new Orh_Sch_EmployeeScheduleRequestDao();
            var realities = new Orh_Sch_EmployeeScheduleRealityDao();
            DateTime tuesday = new DateTime(2031, 4, 1);
            requests.AddEmployeeIndividualScheduleCheckingWarnings(F.CalendarA, tuesday, T(8), T(12), F.EmpID);

            // Recorded: one row with code 0, as the presence control reads a save.
            DataTable warnings = realities.AddEmpIndividualRealityCheckingWarnings(F.CalendarA, tuesday, T(8), T(15), F.EmpID);
            Assert.Equal(0, Convert.ToInt32(warnings.Rows.Cast<DataRow>().Single()["CodeID"]));

            DataTable toPay = new Orh_Sch_ExtraHoursToPayDao().GetSummary(tuesday, tuesday.AddDays(20), F.CalendarA, F.CenterA);
            DataRow month = toPay.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["EmpID"]) == F.EmpID);
            Assert.Equal(4, Convert.ToInt32(month["MonthNumber"]));
            Assert.Equal(3.0, Convert.ToDouble(month["HExtraLab"]), 3);

            // A reality in another centre overlapping it is refused with warning 1.
            DataTable clash = realities.AddEmpIndividualRealityCheckingWarnings(F.CalendarB, tuesday, T(14), T(16), F.EmpID);
            Assert.Equal(F.CenterA, Convert.ToInt32(clash.Rows[0]["WarningCenterID"]));

            Assert.True(realities.SendRealitiesToHumanResources(F.EmpID, F.CalendarA, tuesday, tuesday));
            Assert.Equal("E", F.Scalar("SELECT Status FROM Orh_Sch_EmployeeScheduleReality WHERE fk_EmployeeScheduleRealityEmployeeID = 9100 AND fk_EmployeeScheduleRealityWorkingCalendarID = 9100").ToString());

            F.Run("INSERT INTO Orh_Sch_ExtraHoursPayed (Month, HoursPayed, QuantityPayed, Status, fk_ExtraHoursPayedEmployeeID, fk_ExtraHoursPayedWorkingCalendarID) VALUES ('2031-04-01', 2, 30, 'E', 9100, 9100)");
            int payedID = Convert.ToInt32(F.Scalar("SELECT MAX(pk_ExtraHoursPayedID) FROM Orh_Sch_ExtraHoursPayed WHERE fk_ExtraHoursPayedEmployeeID = 9100"));
            new Orh_Sch_ExtraHoursPayedDao().ValidateExtraHoursPayedByHumanResources(F.EmpID, F.CalendarA, payedID);
            month = new Orh_Sch_ExtraHoursToPayDao().GetSummary(tuesday, tuesday.AddDays(20), F.CalendarA, F.CenterA).Rows[0];
            Assert.Equal("V", month["StatusOfPayment"].ToString());
            Assert.Equal(1.0, Convert.ToDouble(month["HExtraMustPayThisMonth"]), 3);
        }

        // As start.sh runs the program the short date is day/month/year (es-ES); in en-US it is
        // month/day/year (11/3/2031), which a day-first reading turns into 11 March.
        [Theory]
        [InlineData("es-ES", 9, 15)]
        [InlineData("en-US", 11, 3)]
        public void PresenceControlReadsTheWeeksPlanRealityAndExtraHoursWhicheverWayTheCultureWritesDates(string name, int month, int day)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(name);
            DateTime monday = new DateTime(2031, month, day), thursday = monday.AddDays(3);
            try
            {
                new Orh_Sch_EmployeeScheduleRequestDao().AddEmployeeIndividualScheduleCheckingWarnings(F.CalendarA, thursday, T(8), T(12), F.EmpID);
                new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(F.CalendarA, thursday, T(8), T(15), F.EmpID);

                using (new NHSession())
                {
                    Assert.Equal(thursday, Assert.Single(new Orh_Sch_EmployeeScheduleRequestDao().ListByWorkCenterEmployees(F.CenterA, monday, monday.AddDays(6))).DayDate);
                    Assert.Equal(thursday, Assert.Single(new Orh_Sch_EmployeeScheduleRealityDao().ListByWorkCenterEmployees(F.CenterA, monday, monday.AddDays(6))).DayDate);
                    Assert.Equal(3.0, Assert.Single(new Orh_Sch_ExtraHoursToPayDao().ListByWorkCenterEmployees(F.CenterA, monday, monday.AddDays(6))).DayHoursToPay);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                // Both weeks are removed again, so the other tests meet only their own realities of calendar A.
                foreach (string table in new[] { "EmployeeScheduleRequest", "EmployeeScheduleReality", "ExtraHoursToPay" })
                    F.Run("DELETE FROM Orh_Sch_" + table + " WHERE fk_" + table + "EmployeeID = 9100 AND DayDate >= '2031-09-15'");
            }
        }

        [Fact]
        public void CopyingAWorkingCalendarToAWorkCentreGivesItTheSameOpeningHours()
        {
            var days = new Orh_Hol_WorkingCalendarsDayDao();
            DateTime monday = new DateTime(2031, 5, 5);
            Assert.True(days.AddSchedulingMassive(F.CalendarA, monday, monday.AddDays(6), true, true, true, true, true, false, false, 'L',
                T(7), T(15), null, null));

            Assert.True(days.CopyCalendarToWorkCenter(F.CalendarA, F.CenterB.ToString(), monday, monday.AddDays(6)));

            DataTable limits = days.GetOpenningLimitsByDates(F.CalendarB, monday, monday.AddDays(6));
            Assert.Equal(T(7), Convert.ToDateTime(limits.Rows[0]["minBegin1"].ToString()));
            Assert.Equal(T(15), Convert.ToDateTime(limits.Rows[0]["maxEnd1"].ToString()));
        }

        [Fact]
        public void AuthorisedHolidayRequestsOfTheCentreShowInTheAbsenceTable()
        {
            F.Run("INSERT INTO Orh_Hol_HolidaysRequest (Status, BeginDate, EndDate, TimeMeasureUnit, fk_HolidaysRequestEmployeeID) VALUES " +
                  "(5, '2031-06-02', '2031-06-04', 'D', 9100), (1, '2031-06-05', '2031-06-06', 'D', 9100)");

            DataTable absences = new Orh_Hol_HolidaysRequestDao().GetAbsenceTable(new DateTime(2031, 6, 1), new DateTime(2031, 6, 30), F.CenterA);

            DataRow row = absences.Rows.Cast<DataRow>().Single();
            Assert.Equal(F.EmpID, Convert.ToInt32(row["EmployeeID"]));
            Assert.Equal(2, Convert.ToInt32(row["HolidayRequestType"]));
            Assert.Equal("Ruiz", row["EmployeeSurname"].ToString());
            Assert.Equal("Centre A", row["WorkCenterName"].ToString());
        }
    }
}

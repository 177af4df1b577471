using System;
using System.Collections.Generic;
using System.Data;
using integradbaccess.DataAccess;
using Xunit;
using Xunit.Abstractions;
using F = Procedures.Time.Tests.TimeDatabaseFixture;

namespace Procedures.Time.Tests
{
    /// <summary>
    /// Each DAO method of the time-management procedures once, with the fixture's centres,
    /// calendars and employee: the DAOs catch a SqlException, log it and return null or false, so
    /// a procedure that MariaDB cannot run, or that the stand-in cannot bind, shows as a logged
    /// error. The reads go first; the warning checks that need a request stand by their writes.
    /// </summary>
    [Collection("database")]
    public class EveryProcedureTests : IClassFixture<TimeDatabaseFixture>
    {
        private readonly ITestOutputHelper _output;

        public EveryProcedureTests(ITestOutputHelper output)
        {
            _output = output;
        }

        private static DateTime T(int hour) { return new DateTime(1900, 1, 1, hour, 0, 0); }

        private static int Request()
        {
            return Convert.ToInt32(F.Scalar("SELECT MAX(pk_EmployeeScheduleRequestID) FROM Orh_Sch_EmployeeScheduleRequest WHERE fk_EmployeeScheduleRequestEmployeeID = 9100"));
        }

        [Fact]
        public void EveryTimeProcedureRunsThroughTheStandIn()
        {
            int c = F.CalendarA, w = F.CenterA, e = F.EmpID, user = 1;
            DateTime m = new DateTime(2031, 7, 7), b = m.AddMonths(-1), f = m.AddMonths(1), n = new DateTime(1900, 1, 1);
            var emps = new List<int> { e };
            var weeks = new List<int> { 29 };
            var inOut = new Orh_Emp_EmployeeInOutDao();
            var holidays = new Orh_Hol_HolidaysRequestDao();
            var calendar = new Orh_Hol_WorkingCalendarsDayDao();
            var reality = new Orh_Sch_EmployeeScheduleRealityDao();
            var request = new Orh_Sch_EmployeeScheduleRequestDao();
            var payed = new Orh_Sch_ExtraHoursPayedDao();
            var toPay = new Orh_Sch_ExtraHoursToPayDao();
            var calls = new List<KeyValuePair<string, Func<object>>>();
            Action<string, Func<object>> add = (name, call) => calls.Add(new KeyValuePair<string, Func<object>>(name, call));

            add("ListEmployeeWorkingPercentageByWorkCenter", () => inOut.ListEmployeeWorkingPercentageByWorkCenter(w));
            add("ListEmployeeWorkingPercentageByWorkCenterByDates", () => inOut.ListEmployeeWorkingPercentageByWorkCenterByDates(w, b, f));
            add("GetInfoForAllCentersEmployeesTree", () => inOut.GetInfoForAllCentersEmployeesTree(b, f));
            add("GetInfoByEmployeeStatus", () => inOut.GetInfoByEmployeeStatus('A'));
            add("GetAbsenceTable", () => holidays.GetAbsenceTable(b, f, w));
            add("GetAllCentersAbsenceTable", () => holidays.GetAllCentersAbsenceTable(b, f));
            add("GetAllUserCentersAbsenceTable", () => holidays.GetAllUserCentersAbsenceTable(user, b, f));
            add("GetOpenningLimitsByDates", () => calendar.GetOpenningLimitsByDates(c, b, f));
            add("GetOpenningLimitsByDatesForAllCenters", () => calendar.GetOpenningLimitsByDatesForAllCenters(b, f));
            add("GetOpenningLimitsByDatesForAllUserCenters", () => calendar.GetOpenningLimitsByDatesForAllUserCenters(user, b, f));
            add("GetOpenningAndRealityLimitsByDates", () => calendar.GetOpenningAndRealityLimitsByDates(c, b, f));
            add("GetOppenningAndRealityLimitsByDatesForAllCenters", () => calendar.GetOppenningAndRealityLimitsByDatesForAllCenters(b, f));
            add("Reality.GetWeeklySummary", () => reality.GetWeeklySummary(b, f, w, c));
            add("GetExtraHoursSummary", () => reality.GetExtraHoursSummary(b, f, w, c));
            add("GetRealAndContractSummaryByMonth", () => reality.GetRealAndContractSummaryByMonth(b, f, w, c));
            add("GetRealAndContractSummaryByMonthAllCenters", () => reality.GetRealAndContractSummaryByMonthAllCenters(b, f));
            add("IsClosedSchedulingByDates", () => request.IsClosedSchedulingByDates(c, m, m.AddDays(6)));
            add("IsClosedSchedulingByMultipleWeekDates", () => request.IsClosedSchedulingByMultipleWeekDates(c, m, m.AddDays(6), m));
            add("CheckWarningsAddingMassive", () => request.CheckWarningsAddingMassive(c, m, m.AddDays(6), true, true, true, true, true, false, false, T(8), T(12), n, n, emps));
            add("CheckWarningsAddingEmployeeIndividualSchedule", () => request.CheckWarningsAddingEmployeeIndividualSchedule(c, m, T(8), T(12), e));
            add("WeekEmployeeSchedulingInfo", () => request.WeekEmployeeSchedulingInfo(m, 2, c));
            add("CheckWarningsCopyingWeekSchedule", () => request.CheckWarningsCopyingWeekSchedule(c, 28, weeks, m, 28));
            add("Request.GetWeeklySummary", () => request.GetWeeklySummary(b, f, w, c));
            add("GetWeeklySummaryByUser", () => request.GetWeeklySummaryByUser(user, b, f));
            add("GetGroupedSummary", () => request.GetGroupedSummary(b, f, w, c));
            add("GetScheduleGridTable", () => request.GetScheduleGridTable(b, f, w, c, 1));
            add("GetHomePageSummaryTable", () => request.GetHomePageSummaryTable(user, m, b, f));
            add("GetEmployeesOfOtherCentersUsedByDates", () => request.GetEmployeesOfOtherCentersUsedByDates(F.CalendarB, F.CenterB, b, f, m));
            add("GetClosedInfoTableByDates", () => request.GetClosedInfoTableByDates(c, m, m));
            add("ExtraHoursPayed.GetSummary", () => payed.GetSummary(b, f, c));
            add("GetExtraHoursReportAllCenters", () => payed.GetExtraHoursReportAllCenters(b, f));
            add("ExtraHoursToPay.GetSummary", () => toPay.GetSummary(b, f, c, w));
            add("GetOtherCentersHoursSummary", () => toPay.GetOtherCentersHoursSummary(b, f, c, w));
            add("GetOtherCentersHoursSummaryForAllCenters", () => toPay.GetOtherCentersHoursSummaryForAllCenters(b, f));
            add("GetSummaryAllCenters", () => toPay.GetSummaryAllCenters(b, f));
            // The ones that write, last: the calendar, the planning, the realities, the payments.
            add("AddSchedulingMassive", () => calendar.AddSchedulingMassive(c, m, m.AddDays(6), true, true, true, true, true, false, false, 'L', T(7), T(15), null, null));
            add("AddSchedulingMassiveFromDatesList", () => calendar.AddSchedulingMassiveFromDatesList(c, "2031-07-12|2031-07-13", 'W', T(9), T(13), null, null));
            add("DeleteSchedulingMassiveFromDatesList", () => calendar.DeleteSchedulingMassiveFromDatesList(c, "2031-07-13"));
            add("AddSchedulingToDay", () => calendar.AddSchedulingToDay(c, m.AddDays(13), 'H', null, null, null, null));
            add("DeleteSchedulingFromDay", () => calendar.DeleteSchedulingFromDay(c, m.AddDays(13)));
            add("DeleteSchedulingMassive", () => calendar.DeleteSchedulingMassive(c, m.AddDays(12), m.AddDays(12)));
            add("CopyCalendarToWorkCenter", () => calendar.CopyCalendarToWorkCenter(c, F.CenterB.ToString(), m, m.AddDays(6)));
            add("AddEmployeeSchedulingMassive", () => request.AddEmployeeSchedulingMassive(c, m, m.AddDays(6), true, false, false, false, false, false, false, T(8), T(12), null, null, emps));
            add("AddMassiveCheckingWarnings", () => request.AddMassiveCheckingWarnings(c, m, m.AddDays(6), false, true, false, false, false, false, false, T(8), T(12), n, n, emps));
            add("AddMassiveDeletingIncidences", () => request.AddMassiveDeletingIncidences(c, m, m.AddDays(6), false, true, false, false, false, false, false, T(9), T(13), n, n, emps));
            add("AddEmployeeIndividualScheduleCheckingWarnings", () => request.AddEmployeeIndividualScheduleCheckingWarnings(c, m.AddDays(2), T(8), T(12), e));
            add("CheckWarningsEditingIndividualSchedule", () => request.CheckWarningsEditingIndividualSchedule(c, Request(), T(9), T(14), m.AddDays(2)));
            add("EditIndividualScheduleCheckinWarnings", () => request.EditIndividualScheduleCheckinWarnings(c, Request(), T(9), T(14), m.AddDays(2)));
            add("CheckWarningsEditingMultipleSchedules", () => request.CheckWarningsEditingMultipleSchedules(c, Request() + "-" + m.AddDays(3).ToShortDateString(), m, m.AddDays(6)));
            add("EditMultipleSchedulesCheckingWarnings", () => request.EditMultipleSchedulesCheckingWarnings(c, Request() + "-" + m.AddDays(3).ToShortDateString(), m, m.AddDays(6)));
            add("EditMultipleSchedulesDeletingWarnings", () => request.EditMultipleSchedulesDeletingWarnings(c, Request() + "-" + m.AddDays(2).ToShortDateString(), m, m.AddDays(6)));
            add("CheckWarningsReplacingEmployee", () => request.CheckWarningsReplacingEmployee(c, Request().ToString(), e));
            add("ReplaceEmployeeCheckingWarnings", () => request.ReplaceEmployeeCheckingWarnings(c, Request().ToString(), e));
            add("ReplaceEmployeeDeletingIncidences", () => request.ReplaceEmployeeDeletingIncidences(c, Request().ToString(), e));
            add("AddWeekScheduleCheckingWarnings", () => request.AddWeekScheduleCheckingWarnings(c, 28, weeks, m, 28));
            add("AddWeekScheduleDeletingIncidences", () => request.AddWeekScheduleDeletingIncidences(c, 28, weeks, m, 28));
            add("Request.AddEmployeesFromListCheckingWarnings", () => request.AddEmployeesFromListCheckingWarnings(e + "-" + m.AddDays(5).ToShortDateString(), c, n, n));
            add("ClearEmptyRequestsFromList", () => request.ClearEmptyRequestsFromList(e + "-" + m.AddDays(5).ToShortDateString(), c));
            add("ClearEmptyRequests", () => request.ClearEmptyRequests(c));
            add("ApplyScheduleRequestsToReality", () => reality.ApplyScheduleRequestsToReality(e, c, m, m));
            add("ApplyAllScheduleRequestsToReality", () => reality.ApplyAllScheduleRequestsToReality(c, m.AddDays(1), m.AddDays(1)));
            add("ApplyScheduleRequestsToRealityWithStatus", () => reality.ApplyScheduleRequestsToRealityWithStatus(e, c, m.AddDays(2), m.AddDays(2), 'C'));
            add("ApplyAllScheduleRequestsToRealityWithStatus", () => reality.ApplyAllScheduleRequestsToRealityWithStatus(c, m.AddDays(3), m.AddDays(3), 'V'));
            add("AddEmpIndividualRealityCheckingWarnings", () => reality.AddEmpIndividualRealityCheckingWarnings(c, m.AddDays(4), T(8), T(15), e));
            add("AddEmpIndividualRealityCheckingWarnings(status)", () => reality.AddEmpIndividualRealityCheckingWarnings(c, m.AddDays(4), T(16), T(18), e, 'C'));
            add("EditEmpIndividualRealityCheckingWarnings", () => reality.EditEmpIndividualRealityCheckingWarnings(c, m.AddDays(4), T(16), T(19), e,
                Convert.ToInt32(F.Scalar("SELECT MAX(pk_EmployeeScheduleRealityID) FROM Orh_Sch_EmployeeScheduleReality WHERE fk_EmployeeScheduleRealityEmployeeID = 9100"))));
            add("Reality.AddEmployeesFromListCheckingWarnings", () => reality.AddEmployeesFromListCheckingWarnings(e + "-" + m.AddDays(5).ToShortDateString(), c, n, n));
            add("Reality.AddEmployeesFromListCheckingWarnings(status)", () => reality.AddEmployeesFromListCheckingWarnings(e + "-" + m.AddDays(6).ToShortDateString(), c, n, n, 'C'));
            add("ClearEmptyRealitiesFromList", () => reality.ClearEmptyRealitiesFromList(e + "-" + m.AddDays(5).ToShortDateString() + "," + e + "-" + m.AddDays(6).ToShortDateString(), c));
            add("SendRealitiesToHumanResources", () => reality.SendRealitiesToHumanResources(e, c, m, m.AddDays(1)));
            add("SendAllRealitiesToHumanResources", () => reality.SendAllRealitiesToHumanResources(c, m, m.AddDays(6)));
            add("RejectRealitiesByHumanResources", () => reality.RejectRealitiesByHumanResources(e, c, m, m));
            add("RejectAllRealitiesByHumanResources", () => reality.RejectAllRealitiesByHumanResources(c, m.AddDays(1), m.AddDays(1)));
            add("ValidateRealitiesByHumanResources", () => reality.ValidateRealitiesByHumanResources(e, c, m.AddDays(2), m.AddDays(2)));
            add("ValidateAllRealitiesByHumanResources", () => reality.ValidateAllRealitiesByHumanResources(c, m, m.AddDays(6)));
            add("DeleteEmployeeRealityMassiveWithEmpList", () => reality.DeleteEmployeeRealityMassiveWithEmpList(c, m, m.AddDays(6), true, true, true, true, true, true, true, emps));
            add("ValidateExtraHoursPayedByHumanResources", () => payed.ValidateExtraHoursPayedByHumanResources(e, c, 0));
            add("ValidateExtraHoursPayedByHumanResources(dates)", () => payed.ValidateExtraHoursPayedByHumanResources(e, c, b, f));
            add("ValidateAllExtraHoursPayedByHumanResources", () => payed.ValidateAllExtraHoursPayedByHumanResources(c, b, f));
            add("RejectExtraHoursPayedByHumanResources", () => payed.RejectExtraHoursPayedByHumanResources(e, c, 0));
            add("RejectExtraHoursPayedByHumanResources(dates)", () => payed.RejectExtraHoursPayedByHumanResources(e, c, b, f));
            add("RejectAllExtraHoursPayedByHumanResources", () => payed.RejectAllExtraHoursPayedByHumanResources(c, b, f));
            add("OpenSchedulingByDates", () => request.OpenSchedulingByDates(c, m, m.AddDays(6)));
            add("CloseSchedulingByDates", () => request.CloseSchedulingByDates(c, m.AddDays(7), m.AddDays(13)));
            add("DeleteEmployeeSchedulingMassiveWithEmpList", () => request.DeleteEmployeeSchedulingMassiveWithEmpList(c, m, m.AddDays(6), true, true, true, true, true, true, true, emps));
            add("DeleteEmployeeSchedulingMassiveWithAllEmp", () => request.DeleteEmployeeSchedulingMassiveWithAllEmp(c, m, m.AddDays(13), true, true, true, true, true, true, true));

            var failed = new List<string>();
            using (LoggedErrors errors = new LoggedErrors())
            {
                foreach (KeyValuePair<string, Func<object>> call in calls)
                {
                    string result;
                    try
                    {
                        object value = call.Value();
                        result = value is DataTable ? ((DataTable)value).Rows.Count + " rows" : Convert.ToString(value);
                        if (value == null || false.Equals(value))
                            result = "null/false";
                    }
                    catch (Exception ex)
                    {
                        result = "EXCEPTION " + ex.GetType().Name + ": " + ex.Message;
                    }
                    string logged = errors.Take();
                    _output.WriteLine(call.Key + ": " + result + (logged.Length > 0 ? " | " + logged : ""));
                    if (logged.Length > 0 || result.StartsWith("EXCEPTION"))
                        failed.Add(call.Key + ": " + result + " " + logged);
                }
            }
            Assert.Equal(86, calls.Count);
            Assert.Empty(failed);
        }
    }
}

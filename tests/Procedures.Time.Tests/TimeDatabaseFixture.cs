using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Procedures.Time.Tests
{
    /// <summary>
    /// Inserts the rows the tests share (the procedures come with the database script): two work
    /// centres with a calendar each and one employee of the first centre. Ids start at 9100 and
    /// are removed again at the end.
    /// </summary>
    public class TimeDatabaseFixture : IDisposable
    {
        public const int CenterA = 9100, CenterB = 9101, CalendarA = 9100, CalendarB = 9101, EmpID = 9100;

        public TimeDatabaseFixture()
        {
            using (MySqlConnection connection = Open())
            {
                Clean(connection);
                Execute(connection, "INSERT INTO Gen_AdministrationItem (pk_AdmID, Name) VALUES (9100, 'Centre A'), (9101, 'Centre B')");
                Execute(connection, "INSERT INTO Orh_Hol_WorkingCalendar (pk_WorkingCalendarID, CalendarName) VALUES (9100, 'Calendar A'), (9101, 'Calendar B')");
                Execute(connection, "INSERT INTO R_Hol_WorkingCalendar_WorkCenter VALUES (9100, 9100), (9101, 9101)");
                Execute(connection, "INSERT INTO Orh_Emp_Employee (pk_EmpID, Name, Surname, Status, fk_EmpWorkCenterID) VALUES (9100, 'Ana', 'Ruiz', 'A', 9100)");
            }
        }

        public static MySqlConnection Open()
        {
            var given = new SqlConnectionStringBuilder(ConfigurationManager.AppSettings["conn"]);
            var builder = new MySqlConnectionStringBuilder();
            builder.Server = Environment.GetEnvironmentVariable("MARIADB_HOST") ?? "127.0.0.1";
            builder.Database = given.InitialCatalog;
            builder.UserID = given.UserID;
            builder.Password = given.Password;
            builder.AllowUserVariables = true;
            var connection = new MySqlConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        public static void Execute(MySqlConnection connection, string sql)
        {
            using (var command = new MySqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection connection = Open())
            using (var command = new MySqlCommand(sql, connection))
                return command.ExecuteScalar();
        }

        public static void Run(string sql)
        {
            using (MySqlConnection connection = Open())
                Execute(connection, sql);
        }

        private static void Clean(MySqlConnection connection)
        {
            Execute(connection, "DELETE FROM Orh_Sch_EmployeeScheduleRequest WHERE fk_EmployeeScheduleRequestEmployeeID = 9100");
            Execute(connection, "DELETE FROM Orh_Sch_EmployeeScheduleReality WHERE fk_EmployeeScheduleRealityEmployeeID = 9100");
            Execute(connection, "DELETE FROM Orh_Sch_ExtraHoursToPay WHERE fk_ExtraHoursToPayEmployeeID = 9100");
            Execute(connection, "DELETE FROM Orh_Sch_ExtraHoursPayed WHERE fk_ExtraHoursPayedEmployeeID = 9100");
            Execute(connection, "DELETE FROM Orh_Hol_HolidaysRequest WHERE fk_HolidaysRequestEmployeeID = 9100");
            Execute(connection, "DELETE FROM Orh_Sch_SchedulingCalendarValidity WHERE fk_SchedulingCalendarValidityWorkingCalendarID IN (9100, 9101)");
            Execute(connection, "DELETE FROM Orh_Hol_WorkingCalendarsDay WHERE fk_WorkingCalendarsDayWorkingCalendarID IN (9100, 9101)");
            Execute(connection, "DELETE FROM R_Hol_WorkingCalendar_WorkCenter WHERE fk_HolWorkingCalendarWorkCenterWorkingCalendarID IN (9100, 9101)");
            Execute(connection, "DELETE FROM Orh_Hol_WorkingCalendar WHERE pk_WorkingCalendarID IN (9100, 9101)");
            Execute(connection, "DELETE FROM Orh_Emp_Employee WHERE pk_EmpID = 9100");
            Execute(connection, "DELETE FROM Gen_AdministrationItem WHERE pk_AdmID IN (9100, 9101)");
        }

        public void Dispose()
        {
            using (MySqlConnection connection = Open())
                Clean(connection);
        }
    }
}

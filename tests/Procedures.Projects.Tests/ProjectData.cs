using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;

namespace Procedures.Projects.Tests
{
    /// <summary>
    /// A project of its own for each test class, written with parameterised SQL through the SQL
    /// Server stand-in (the "conn" setting, as the DAOs use it) and removed again at the end:
    /// employee, area, project P (state 'E') with task T1 (child T11) and task T2, the employee as
    /// responsible of P and collaborator of each item, hours entered, and indicators of P.
    /// </summary>
    public class ProjectData : IDisposable
    {
        public readonly string Code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        public int EmployeeID, AreaID, ProjectID, Task1ID, Task11ID, Task2ID, IndicatorID, ChildIndicatorID;
        public readonly DateTime Start = new DateTime(2026, 3, 2);
        private readonly List<string> _codes = new List<string>();

        public ProjectData()
        {
            EmployeeID = Insert("INSERT INTO Orh_Emp_Employee (Code, `Name`, Surname, `Status`, IsInactive) VALUES (@c, 'Ana', @c, 'A', 0)", "@c", Code);
            AreaID = Insert("INSERT INTO Prj_ActionPlanArea (`Name`, `Status`, fk_ActionPlanAreaResponsibleID) VALUES (@c, 'A', @e)", "@c", Code, "@e", EmployeeID);
            ProjectID = Item(Code, "P", null, 40);
            Task1ID = Item(Code + ".01", "T", ProjectID, 50);
            Task11ID = Item(Code + ".01.01", "T", Task1ID, 100);
            Task2ID = Item(Code + ".02", "T", ProjectID, 0);
            foreach (int item in new[] { ProjectID, Task1ID, Task11ID, Task2ID })
                Execute("INSERT INTO R_ActionPlanItem_Employee (fk_ActionPlanItemEmpItemID, fk_ActionPlanItemEmpEmployeeID, IsRead, IsFav, HoursPlanned, Privilege) VALUES (@i, @e, 0, 1, 10, 1)",
                    "@i", item, "@e", EmployeeID);
            WorkTime(Task1ID, Start.AddDays(1), 3.5);
            WorkTime(Task11ID, Start.AddDays(2), 2);
            WorkTime(Task2ID, Start.AddMonths(1), 4);
            IndicatorID = Indicator("Sales", null);
            ChildIndicatorID = Indicator("Sales north", IndicatorID);
        }

        private int Item(string code, string type, int? parent, int progress)
        {
            _codes.Add(code);
            return Insert("INSERT INTO Prj_ActionPlanItem (`Code`, `Name`, `Type`, State, CreationDate, PlannedStart, PlannedEnd, DeadLine, Progress, Private, fk_ActionPlanItemParentID, fk_ActionPlanItemAreaID, fk_ActionPlanItemResponsibleID) " +
                "VALUES (@c, @n, @t, 'E', @s, @s, @f, @f, @g, 0, @p, @a, @e)",
                "@c", code, "@n", "Name " + code, "@t", type, "@s", Start, "@f", Start.AddMonths(2), "@g", progress,
                "@p", (object)parent ?? DBNull.Value, "@a", AreaID, "@e", EmployeeID);
        }

        private void WorkTime(int item, DateTime date, double hours)
        {
            Execute("INSERT INTO Prj_ActionPlanWorkTime (`Date`, HoursInvested, fk_ActionPlanWorkTimeItemID, fk_ActionPlanWorkTimeEmployeeID, ActionPlanID) VALUES (@d, @h, @i, @e, @i)",
                "@d", date, "@h", hours, "@i", item, "@e", EmployeeID);
        }

        private int Indicator(string name, int? parent)
        {
            return Insert("INSERT INTO Prj_ActionPlanIndicator (`Type`, `Name`, Trend, Target, fk_ActionPlanIndicatorActionPlanItemID, fk_ActionPlanIndicatorActionPlanIndicatorParentID) VALUES ('N', @n, 'U', 100, @p, @r)",
                "@n", name, "@p", ProjectID, "@r", (object)parent ?? DBNull.Value);
        }

        /// <summary>The ID of an item of this fixture's code prefix, null when there is none.</summary>
        public int? ItemByCode(string code)
        {
            object id = Scalar("SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE `Code` = @c", "@c", code);
            return id == null ? (int?)null : Convert.ToInt32(id);
        }

        public static object Scalar(string sql, params object[] namesAndValues)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["conn"]))
            {
                connection.Open();
                object result = Command(connection, sql, namesAndValues).ExecuteScalar();
                return result == DBNull.Value ? null : result;
            }
        }

        public static void Execute(string sql, params object[] namesAndValues)
        {
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.AppSettings["conn"]))
            {
                connection.Open();
                Command(connection, sql, namesAndValues).ExecuteNonQuery();
            }
        }

        private static int Insert(string sql, params object[] namesAndValues)
        {
            return Convert.ToInt32(Scalar(sql + "; SELECT LAST_INSERT_ID()", namesAndValues));
        }

        private static SqlCommand Command(SqlConnection connection, string sql, object[] namesAndValues)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i < namesAndValues.Length; i += 2)
                command.Parameters.AddWithValue((string)namesAndValues[i], namesAndValues[i + 1]);
            return command;
        }

        public void Dispose()
        {
            string items = "SELECT pk_ActionPlanItemID FROM Prj_ActionPlanItem WHERE `Code` LIKE @c";
            string like = Code + "%";
            Execute("DELETE FROM Prj_ActionPlanWorkTime WHERE ActionPlanID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanAction WHERE fk_ActionPlanActionItemID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM R_ActionPlanItem_Employee WHERE fk_ActionPlanItemEmpItemID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanItemApprovalHistory WHERE fk_ActionPlanItemApprovalHistoryActionPlanItemID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanItemInternalHistory WHERE fk_ActionPlanItemIntHisProjectID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanIndicator WHERE fk_ActionPlanIndicatorActionPlanItemID IN (" + items + ")", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanItem WHERE `Code` LIKE @c", "@c", like);
            Execute("DELETE FROM Prj_ActionPlanArea WHERE pk_ActionPlanAreaID = @a", "@a", AreaID);
            Execute("DELETE FROM Orh_Emp_Employee WHERE pk_EmpID = @e", "@e", EmployeeID);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using Xunit;

namespace Procedures.Projects.Tests
{
    /// <summary>
    /// The project jobs through the DAO methods the project forms call, each on a sample project of
    /// its own (see ProjectData), through SqlHelper and the SQL Server stand-in.
    /// </summary>
    [Collection("database")]
    public class ProjectProcedureTests
    {
        private static DataRow Row(DataTable table, string idColumn, int id)
        {
            Assert.NotNull(table);
            foreach (DataRow row in table.Rows)
                if (Convert.ToInt32(row[idColumn]) == id)
                    return row;
            return null;
        }

        [Fact]
        public void EmployeeProjectsAreListedWithStateAndProgress()
        {
            using (ProjectData d = new ProjectData())
            {
                DataRow project = Row(new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee(d.EmployeeID), "pk_ActionPlanItemID", d.ProjectID);
                Assert.NotNull(project);
                Assert.Equal("E", project["State"].ToString());
                Assert.Equal(40, Convert.ToInt32(project["Progress"]));
                // The projects tree lists the projects of one state.
                Assert.NotNull(Row(new Prj_ActionPlanItemDao().ListProjectDownRootNode('E'), "pk_ActionPlanItemID", d.ProjectID));
                Assert.Null(Row(new Prj_ActionPlanItemDao().ListProjectDownRootNode('C'), "pk_ActionPlanItemID", d.ProjectID));
            }
        }

        [Fact]
        public void EmployeeProjectsLeaveOutTheStatesTheDaoExcludes()
        {
            using (ProjectData d = new ProjectData())
            {
                ProjectData.Execute("UPDATE Prj_ActionPlanItem SET State = 'H' WHERE pk_ActionPlanItemID = @p", "@p", d.ProjectID);
                Assert.Null(Row(new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee(d.EmployeeID), "pk_ActionPlanItemID", d.ProjectID));
            }
        }

        [Fact]
        public void TaskTreeHoldsEveryDescendantWithItsLevelAndHours()
        {
            using (ProjectData d = new ProjectData())
            {
                DataTable tree = new Prj_ActionPlanItemDao().GetPlannedAndInvestedHoursAllDescendants(d.ProjectID);
                Assert.NotNull(tree);
                var ids = new List<int>();
                foreach (DataRow row in tree.Rows)
                    ids.Add(Convert.ToInt32(row["pk_ActionPlanItemID"]));
                // Parents come before their children.
                Assert.Equal(new[] { d.ProjectID, d.Task1ID, d.Task11ID, d.Task2ID }, ids);
                Assert.Equal(2, Convert.ToInt32(Row(tree, "pk_ActionPlanItemID", d.Task11ID)["Level"]));
                // A task's hours hold those of its subtasks.
                DataRow task1 = Row(tree, "pk_ActionPlanItemID", d.Task1ID);
                Assert.Equal(20.0, Convert.ToDouble(task1["TotalHoursPlanned"]));
                Assert.Equal(5.5, Convert.ToDouble(task1["TotalHoursInvested"]));
                DataRow task2 = Row(tree, "pk_ActionPlanItemID", d.Task2ID);
                Assert.Equal(-6.0, Convert.ToDouble(task2["Diff"]));
                Assert.Equal(-60.0, Convert.ToDouble(task2["Percentage"]));
            }
        }

        [Fact]
        public void AllTasksOfAProjectReachBelowItsGrandchildren()
        {
            using (ProjectData d = new ProjectData())
            {
                ProjectData.Execute("INSERT INTO Prj_ActionPlanItem (`Code`, `Name`, `Type`, State, CreationDate, fk_ActionPlanItemParentID) VALUES (@c, @c, 'T', 'E', @s, @p)",
                    "@c", d.Code + ".01.01.01", "@s", d.Start, "@p", d.Task11ID);
                int deep = d.ItemByCode(d.Code + ".01.01.01").Value;
                using (new NHSession())
                {
                    var dao = new Prj_ActionPlanItemDao();
                    List<int> ids = dao.ListAllTasksInProject(dao.Load(d.ProjectID)).Select(i => i.ID).OrderBy(i => i).ToList();
                    Assert.Equal(new[] { d.ProjectID, d.Task1ID, d.Task11ID, d.Task2ID, deep }.OrderBy(i => i), ids);
                }
            }
        }

        [Fact]
        public void ExecutionListAndWorkTimeReportShowTheHoursDeviation()
        {
            using (ProjectData d = new ProjectData())
            {
                var dao = new Prj_ActionPlanItemDao();
                // 40 hours planned on the project and its tasks, 9.5 invested.
                DataRow listed = Row(dao.GetPlannedAndInvestedHoursProjectsByState('E'), "pk_ActionPlanItemID", d.ProjectID);
                Assert.Equal(-30.5, Convert.ToDouble(listed["Diff"]));
                Assert.Equal(-76.25, Convert.ToDouble(listed["Percentage"]));
                Assert.Equal(0.0, Convert.ToDouble(listed["IncomeReal"]));
                Assert.Equal(-76.25, Convert.ToDouble(dao.GetPlannedAndInvestedHoursByProject(d.ProjectID).Rows[0]["Percentage"]));
                // With nothing planned the list shows no percentage ("--"); the report reads a number.
                ProjectData.Execute("UPDATE R_ActionPlanItem_Employee r JOIN Prj_ActionPlanItem i ON i.pk_ActionPlanItemID = r.fk_ActionPlanItemEmpItemID SET r.HoursPlanned = 0 WHERE i.`Code` LIKE @c", "@c", d.Code + "%");
                Assert.Equal(DBNull.Value, Row(dao.GetPlannedAndInvestedHoursProjectsByState('E'), "pk_ActionPlanItemID", d.ProjectID)["Percentage"]);
                Assert.Equal(0.0, Convert.ToDouble(dao.GetPlannedAndInvestedHoursByProject(d.ProjectID).Rows[0]["Percentage"]));
            }
        }

        [Fact]
        public void ActionsOfAProjectAreCountedByResponsibleWithTheirHours()
        {
            using (ProjectData d = new ProjectData())
            {
                foreach (string state in new[] { "N", "M" })
                    ProjectData.Execute("INSERT INTO Prj_ActionPlanAction (Agreement, Hours, State, fk_ActionPlanActionResponsibleID, fk_ActionPlanActionItemID) VALUES ('a', 1.5, @s, @e, @i)",
                        "@s", state, "@e", d.EmployeeID, "@i", d.Task11ID);
                DataRow employee = Assert.Single(new Prj_ActionPlanActionDao().GetActionsStateByProjectByEmployee(d.ProjectID).Rows.Cast<DataRow>());
                Assert.Equal(d.EmployeeID, Convert.ToInt32(employee["EmpID"]));
                Assert.Equal(d.Code, employee["EmpSurname"].ToString());
                Assert.Equal(2, Convert.ToInt32(employee["numActions"]));
                Assert.Equal(3.0, Convert.ToDouble(employee["numHours"]));
                Assert.Equal(1, Convert.ToInt32(employee["numNotEvaluated"]));
            }
        }

        [Fact]
        public void ClosingListHoldsProjectsPendingToCloseAndInClosingRevision()
        {
            using (ProjectData d = new ProjectData())
            {
                var dao = new Prj_ActionPlanItemDao();
                Assert.Null(Row(dao.ListProjectPendentToClose(), "pk_ActionPlanItemID", d.ProjectID));
                ProjectData.Execute("UPDATE Prj_ActionPlanItem SET State = 'V', Purpose = 'to close', fk_ActionPlanItemCenterTypeID = 7 WHERE pk_ActionPlanItemID = @p", "@p", d.ProjectID);
                DataRow project = Row(dao.ListProjectPendentToClose(), "pk_ActionPlanItemID", d.ProjectID);
                Assert.NotNull(project);
                Assert.Equal("to close", project["Purpose"].ToString());
                Assert.Equal(7, Convert.ToInt32(project["CenterTypeID"]));
            }
        }

        [Fact]
        public void TaskTreeLeavesOutPlanningCopies()
        {
            using (ProjectData d = new ProjectData())
            {
                new Prj_ActionPlanItemDao().MakePlanningBackup(d.ProjectID, '1', d.Start);
                DataTable tree = new Prj_ActionPlanItemDao().GetPlannedAndInvestedHoursAllDescendants(d.ProjectID);
                Assert.Equal(4, tree.Rows.Count);
            }
        }

        [Fact]
        public void DuplicatingAProjectCopiesItsTasksWithShiftedDates()
        {
            using (ProjectData d = new ProjectData())
            {
                Assert.True(new Prj_ActionPlanItemDao().DuplicateProjectAndTask(d.Code, d.Code + "C", 7, true));
                int? copy = d.ItemByCode(d.Code + "C");
                int? task = d.ItemByCode(d.Code + "C.01");
                int? subtask = d.ItemByCode(d.Code + "C.01.01");
                Assert.NotNull(copy);
                Assert.NotNull(task);
                Assert.NotNull(subtask);
                Assert.NotNull(d.ItemByCode(d.Code + "C.02"));
                Assert.Equal(task, Convert.ToInt32(ProjectData.Scalar("SELECT fk_ActionPlanItemParentID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = @i", "@i", subtask)));
                Assert.Equal(copy, Convert.ToInt32(ProjectData.Scalar("SELECT fk_ActionPlanItemParentID FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = @i", "@i", task)));
                Assert.Equal(d.Start.AddDays(7), Convert.ToDateTime(ProjectData.Scalar("SELECT PlannedStart FROM Prj_ActionPlanItem WHERE pk_ActionPlanItemID = @i", "@i", subtask)));
            }
        }

        [Fact]
        public void DuplicatingOnlyTheProjectCopiesNoTask()
        {
            using (ProjectData d = new ProjectData())
            {
                Assert.True(new Prj_ActionPlanItemDao().DuplicateProjectAndTask(d.Code, d.Code + "C", 0, false));
                Assert.NotNull(d.ItemByCode(d.Code + "C"));
                Assert.Null(d.ItemByCode(d.Code + "C.01"));
            }
        }

        [Fact]
        public void ChangingTheProjectStateRecordsTheApprovalHistory()
        {
            using (ProjectData d = new ProjectData())
            {
                DateTime before = DateTime.Now.AddSeconds(-1);
                using (new NHSession())
                {
                    Prj_ActionPlanItem project = new Prj_ActionPlanItemDao().Load(d.ProjectID);
                    Assert.True(new Prj_ActionPlanItemDao().SetNextProjectState(project, new Gen_UserDao().Load(1), "closing", true));
                }
                var dao = new Prj_ActionPlanItemApprovalHistoryDao();
                DataTable history = dao.GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(d.ProjectID);
                Assert.NotNull(history);
                DataRow record = Assert.Single(history.Rows.Cast<DataRow>());
                Assert.Equal("E", record["Type"].ToString());
                Assert.Equal("C", record["RESULTADO"].ToString());
                Assert.Equal("closing", record["ActionPlanItemApprovalHistoryRemarks"].ToString());
                Assert.True(dao.GetExistApprovalHistoryByTypeByDate(d.ProjectID, 'E', before, 'C'));
                Assert.False(dao.GetExistApprovalHistoryByTypeByDate(d.ProjectID, 'E', before, 'H'));
                Assert.False(dao.GetExistApprovalHistoryByTypeByDate(d.ProjectID, 'E', DateTime.Now.AddHours(1), 'C'));
            }
        }

        [Fact]
        public void WorkTimeSummarySumsTheHoursOfTheProjectAndItsTasks()
        {
            using (ProjectData d = new ProjectData())
            {
                var dao = new Prj_ActionPlanWorkTimeDao();
                Assert.Equal(9.5, dao.GetPrj_ActionPlanWorkTime_TotalHoursByProject(d.ProjectID));
                DataRow all = Row(dao.GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod(d.Start, d.Start.AddMonths(2)), "project", d.ProjectID);
                Assert.Equal(9.5, Convert.ToDouble(all["Hours"]));
                Assert.Equal(d.EmployeeID, Convert.ToInt32(all["EmployeeID"]));
                // Only the hours of the period count.
                DataRow march = Row(dao.GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod(d.Start, d.Start.AddDays(20)), "project", d.ProjectID);
                Assert.Equal(5.5, Convert.ToDouble(march["Hours"]));
            }
        }

        [Fact]
        public void IndicatorsOfAProjectAreListedAsRootsWithTheirChildren()
        {
            using (ProjectData d = new ProjectData())
            {
                var dao = new Prj_ActionPlanIndicatorDao();
                DataTable roots = dao.GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots(d.ProjectID, 'N');
                DataRow root = Assert.Single(roots.Rows.Cast<DataRow>());
                Assert.Equal(d.IndicatorID, Convert.ToInt32(root["IndicatorID"]));
                Assert.Equal(1, Convert.ToInt32(root["NumChildren"]));
                Assert.Empty(dao.GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots(d.ProjectID, 'E').Rows);
                DataRow child = Assert.Single(dao.GetPrj_ActionPlanIndicator_ListIndicatorsChildren(d.IndicatorID).Rows.Cast<DataRow>());
                Assert.Equal(d.ChildIndicatorID, Convert.ToInt32(child["IndicatorID"]));
                Assert.Equal("Sales north", child["IndicatorName"].ToString());
            }
        }
    }
}

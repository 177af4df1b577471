using System;
using System.Collections.Generic;
using integradbaccess.DataAccess;
using Xunit;
using Xunit.Abstractions;

namespace Procedures.Projects.Tests
{
    /// <summary>
    /// Each DAO method of the project procedures once, with the sample project's values: the DAOs
    /// catch a SqlException, log it and return null or false, so a procedure that MariaDB cannot run,
    /// or that the stand-in cannot bind, shows as a logged error.
    /// </summary>
    [Collection("database")]
    public class EveryProcedureTests : IClassFixture<ProjectData>
    {
        private readonly ProjectData _data;
        private readonly ITestOutputHelper _output;

        public EveryProcedureTests(ProjectData data, ITestOutputHelper output)
        {
            _data = data;
            _output = output;
        }

        [Fact]
        public void EveryProjectProcedureRunsThroughTheStandIn()
        {
            ProjectData d = _data;
            int p = d.ProjectID, e = d.EmployeeID, a = d.AreaID;
            DateTime b = d.Start.AddYears(-1), f = d.Start.AddYears(1);
            var action = new Prj_ActionPlanActionDao();
            var document = new Prj_ActionPlanDocumentDao();
            var indicator = new Prj_ActionPlanIndicatorDao();
            var history = new Prj_ActionPlanIndicatorsHistoryDao();
            var target = new Prj_ActionPlanIndicatorsTargetDao();
            var approval = new Prj_ActionPlanItemApprovalHistoryDao();
            var item = new Prj_ActionPlanItemDao();
            var internalHistory = new Prj_ActionPlanItemInternalHistoryDao();
            var progress = new Prj_ActionPlanItemProgressDao();
            var work = new Prj_ActionPlanWorkTimeDao();
            var itemEmployee = new R_ActionPlanItem_EmployeeDao();
            var calls = new List<KeyValuePair<string, Func<object>>>();
            Action<string, Func<object>> add = (name, call) => calls.Add(new KeyValuePair<string, Func<object>>(name, call));

            add("ListMyActionByFilter", () => action.GetPrj_ActionPlanAction_ListMyActionByFilter(a, "", b, f, 'T', 'E', "", e, 'E', 1));
            add("LisByPeriodWithWorkItemsResult", () => action.GetPrj_ActionPlanAction_LisByPeriodWithWorkItemsResult(b, f));
            add("ListFavoriteMyActionsByFilter", () => action.GetPrj_ActionPlanAction_ListFavoriteMyActionsByFilter(a, "", f, 'T', 'E', "", e, 'E'));
            add("ListActionsByItemByFilter", () => action.GetPrj_ActionPlanAction_ListActionsByItemByFilter(p, b, f));
            add("ListActionsByActive", () => action.GetPrj_ActionPlanAction_ListActionsByActive(f, "", e));
            add("ActionsFromProjectRevision", () => action.GetPrj_ActionPlanActions_ActionsFromProjectRevision(p, d.Start, 30));
            add("ActionsFromProjectOffer", () => action.GetPrj_ActionPlanActions_ActionsFromProjectOffer(p, d.Start, 30));
            add("GetAllActions", () => action.GetPrj_ActionPlanAction_GetAllActions(b, f, 'E'));
            add("GetActionsByProject", () => action.GetPrj_ActionPlanAction_GetActionsByProject(b, f, p));
            add("GetActionsByProjectByEmployee", () => action.GetPrj_ActionPlanAction_GetActionsByProjectByEmployee(b, f, p, e));
            add("GetActionsStateByProject", () => action.GetActionsStateByProject(p));
            add("GetActionsStateByProjectByEmployee", () => action.GetActionsStateByProjectByEmployee(p));
            add("ListAllDocumentsByProject", () => document.GetPrj_ActionPlanDocuments_ListAllDocumentsByProject(p, true));
            add("Document.ListByFilterTable", () => document.ListByFilterTable(a, null, b, f, "", e, true));
            add("ListAllDocumentsByProjectExtended", () => document.GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(p));
            add("ListIndicatorsByProjectRoots", () => indicator.GetPrj_ActionPlanIndicator_ListIndicatorsByProjectRoots(p, 'N'));
            add("ListIndicatorsChildren", () => indicator.GetPrj_ActionPlanIndicator_ListIndicatorsChildren(d.IndicatorID));
            add("GetIndicatorsSituation", () => indicator.GetPrj_ActionPlanIndicator_GetIndicatorsSituation(e));
            add("CalculateBudgets", () => indicator.CalculateBudgets('E'));
            add("CalculateBudgetByProject", () => indicator.CalculateBudgetByProject(p));
            add("CalculateClientBudgetByProject", () => indicator.CalculateClientBudgetByProject(p));
            add("ListIndicatorHistoryByIndicator", () => history.GetPrj_ActionPlanIndicatorsHistory_ListIndicatorHistoryByIndicator(d.IndicatorID, true, 'N', p));
            add("History.GetMonthlySumByProjectByIndicatorType", () => history.GetMonthlySumByProjectByIndicatorType(p, 'N', b, f));
            add("GetTotalValueByProjectByIndicatorType", () => history.GetTotalValueByProjectByIndicatorType(p, 'N'));
            add("Target.GetMonthlySumByProjectByIndicatorType", () => target.GetMonthlySumByProjectByIndicatorType(p, 'N', b, f));
            add("ListApprovalRecord", () => approval.GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(p));
            add("GetExistApprovalHistoryByTypeByDate", () => approval.GetExistApprovalHistoryByTypeByDate(p, 'E', d.Start, 'A'));
            add("ListInfoProjectsAndTaskEmployee", () => item.GetPrj_ActionPlanItem_ListInfoProjectsAndTaskEmployee(e));
            add("ListProjectsByAreaByStage", () => item.GetPrj_ActionPlanItem_ListProjectsByAreaByStage(a, 'E'));
            add("ListInfoCountProjectsByState", () => item.GetPrj_ActionPlanItem_ListInfoCountProjectsByState('E'));
            add("ListInfoCountProjectsByAllStates", () => item.GetPrj_ActionPlanItem_ListInfoCountProjectsByAllStates());
            add("ListInfoCountProjectsLimitDeadlineByEmployee", () => item.GetPrj_ActionPlanItem_ListInfoCountProjectsLimitDeadlineByEmployee(e, f, 'E'));
            add("ListProjectsLimitDeadlineByEmployee", () => item.GetPrj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee(e, f, 'E'));
            add("ListMyProjectsByFilter", () => item.GetPrj_ActionPlanItem_ListMyProjectsByFilter(a, "", b, f, "S", e, 'P', 'E', "", e, 1));
            add("ListMyProjectsFavouriteByFilter", () => item.GetPrj_ActionPlanItem_ListMyProjectsFavouriteByFilter("", b, f, "S", e, 'E', "", e));
            add("ListAllProjectsByFilter", () => item.GetPrj_ActionPlanItem_ListAllProjectsByFilter(null, "", b, f, "S", e, 'E', "", e, true));
            add("ListAllProjectsByFilterByArea", () => item.GetPrj_ActionPlanItem_ListAllProjectsByFilterByArea("", b, f, "S", e, 'E', "", a, e, true));
            add("ListCollaboratorsAndTaskByItem", () => item.GetPrj_ActionPlanItem_ListCollaboratorsAndTaskByItem(p));
            add("ListProjectsDataTableByEmployeeByArea", () => item.GetPrj_ActionPlanItem_ListProjectsDataTableByEmployeeByArea(a, e));
            add("ListProjectsDataTableByEmployeeByStage", () => item.GetPrj_ActionPlanItem_ListProjectsDataTableByEmployeeByStage(e, 'E'));
            add("ListProjectsDataTableFavorite", () => item.GetPrj_ActionPlanItem_ListProjectsDataTableFavorite(e));
            add("ListProjectsDataTableByEmployee", () => item.GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee(e));
            add("ReturnIDByStateAndResponsible", () => item.GetPrj_Prj_ActionPlanItem_ReturnIDByStateAndResponsible('E', e));
            add("ListProjectsChildrenByProjectDataPlanification", () => item.GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification(p));
            add("ListByActualEndByDateByAlertDays", () => item.GetPrj_ActionPlanItem_ListByActualEndByDateByAlertDays(d.Start, 10));
            add("ListByFulFillMentDate", () => item.GetPrj_ActionPlanItem_ListByFulFillMentDate(10));
            add("ListTaskByProject", () => item.GetPrj_ActionPlanItem_ListTaskByProject(p));
            add("ListTaskByProjectByEmployeeByState", () => item.GetPrj_ActionPlanItem_ListTaskByProjectByEmployeeByState(p, 'E', e, true));
            add("ListConflictsByItem", () => item.GetPrj_ActionPlanItem_ListConflictsByItem(p));
            add("EmployeeResponsibleByItem", () => item.GetPrj_ActionPlanItem_EmployeeResponsibleByItem(e));
            add("ListProjectsInClosingAndRevision", () => item.GetPrj_ActionPlanItem_ListProjectsInClosingAndRevision());
            add("ListInfoCountProjectsOutOfDate", () => item.GetPrj_ActionPlanItem_ListInfoCountProjectsOutOfDate());
            add("SelectProyByAreasAndSubAreas", () => item.SelectProyByAreasAndSubAreas(a, 'E'));
            add("ListProjectDownRootNode", () => item.ListProjectDownRootNode('E'));
            add("ListProjectDownRootNodePendentToAprob", () => item.ListProjectDownRootNodePendentToAprob());
            add("ListProjectPendentToClose", () => item.ListProjectPendentToClose());
            add("ListInformationAndResponsibleProjectByID", () => item.ListInformationAndResponsibleProjectByID(p, 'E'));
            add("GetProjectsByEmployeeInvolved", () => item.GetProjectsByEmployeeInvolved(e));
            add("GetPlannedAndInvestedHoursAllDescendants", () => item.GetPlannedAndInvestedHoursAllDescendants(p));
            add("GetPlannedAndInvestedHoursProjectsByState", () => item.GetPlannedAndInvestedHoursProjectsByState('E'));
            add("GetPlannedAndInvestedHoursProjectsByArea", () => item.GetPlannedAndInvestedHoursProjectsByArea(a));
            add("GetInvestedHoursByMonth", () => item.GetInvestedHoursByMonth(p, b, f));
            add("ListAllProjectsByState", () => item.GetPrj_ActionPlanItem_ListAllProjectsByState('E'));
            add("GetMaxCodeByTask", () => item.GetMaxCodeByTask(p, 'E'));
            add("GetDependingProject", () => item.GetDependingProject(d.Task1ID));
            add("GetEconomicIndicatorsTableByProject", () => item.GetPrj_ActionPlanItem_GetEconomicIndicatorsTableByProject(p));
            add("GetNoEconomicIndicatorsTableByProject", () => item.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsTableByProject(p));
            add("GetNoEconomicIndicatorsClientTableByProject", () => item.GetPrj_ActionPlanItem_GetNoEconomicIndicatorsClientTableByProject(p));
            add("GetClientIndicatorsTableByProject", () => item.GetPrj_ActionPlanItem_GetClientIndicatorsTableByProject(p));
            add("GetTask_InProject_ByResponsible", () => item.GetTask_InProject_ByResponsible(p, e));
            add("GetPlannedAndInvestedHoursByListProjectsIDs", () => item.GetPlannedAndInvestedHoursByListProjectsIDs(p + "," + d.Task1ID));
            add("ListRecordByItem", () => internalHistory.GetPrj_ActionPlanItemInternalHistory_ListRecordByItem(p));
            add("ListRecordByItemExtended", () => internalHistory.GetPrj_ActionPlanItemInternalHistory_ListRecordByItemExtended(p));
            add("Progress.ListItemInfo", () => progress.GetPrj_ActionPlanItemProgress_ListItemInfo(p));
            add("Progress.ListItemsAndEmps", () => progress.GetPrj_ActionPlanItemProgress_ListItemsAndEmps(p));
            add("ListByPeriodByProjectResponsible", () => work.GetPrj_ActionPlanWorkTimeDao_ListByPeriodByProjectResponsible(b, f, e));
            add("ListNotPlannedByPeriodByResponsible", () => work.GetPrj_ActionPlanWorkTimeDao_ListNotPlannedByPeriodByResponsible(b, f, e));
            add("ListSummaryByPeriod", () => work.GetPrj_ActionPlanWorkTimeDao_ListSummaryByPeriod(b, f));
            add("ListMyEffortByFilter", () => work.GetPrj_ActionPlanWorkTime_ListMyEffortByFilter(a, "", b, f, 'P', "", e, 'E', 1));
            add("TotalHoursByProject", () => work.GetPrj_ActionPlanWorkTime_TotalHoursByProject(p));
            add("GetAllWorkTimes", () => work.GetPrj_ActionPlanWorkTime_GetAllWorkTimes(b, f, 'E'));
            add("GetWorkTimesByProject", () => work.GetPrj_ActionPlanWorkTime_GetWorkTimesByProject(b, f, p));
            add("GetWorkTimesByProjectByEmployee", () => work.GetPrj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee(b, f, p, e));
            add("GetAccountingDataFromView", () => new Prj_SYREREN_AccountingDao().GetAccountingDataFromView());
            add("ListItemIdByEmployee", () => itemEmployee.GetPrj_ActionPlanItem_ListItemIdByEmployee(e));
            add("IsEmployeeInvolvedInProject", () => itemEmployee.GetPrj_ActionPlanItem_IsEmployeeInvolvedInProject(p, e));
            add("IsProjectUnderResponsability", () => itemEmployee.GetPrj_ActionPlanItem_IsProjectUnderResponsability(p, e));
            // The ones that write, last.
            add("DeleteActionPlanIndicatorsHistory", () => history.DeleteActionPlanIndicatorsHistory(d.IndicatorID, d.Start));
            add("MakePlanningBackup", () => item.MakePlanningBackup(p, '1', d.Start));
            add("DeleteCopyBacks", () => item.DeleteCopyBacks(p, '1'));
            add("ClosedTaskNotFinished", () => item.ClosedTaskNotFinished(d.Task2ID, d.Start.AddDays(5), d.Start));
            add("DuplicateTaskAndDescendants", () => item.DuplicateTaskAndDescendants(d.Code + ".01", d.Code + ".03", 7, true));
            add("DuplicateProjectAndTask", () => item.DuplicateProjectAndTask(d.Code, d.Code + "C", 7, true));
            add("DeleteActionPlanIndicator", () => indicator.DeleteActionPlanIndicator(d.ChildIndicatorID));
            add("DeleteProjectAndDescendants", () => item.DeleteProjectAndDescendants(d.Task2ID));

            var failed = new List<string>();
            using (LoggedErrors errors = new LoggedErrors())
            {
                foreach (KeyValuePair<string, Func<object>> call in calls)
                {
                    string result;
                    try
                    {
                        object value = call.Value();
                        result = value is System.Data.DataTable ? ((System.Data.DataTable)value).Rows.Count + " rows" : Convert.ToString(value);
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
            Assert.Empty(failed);
        }
    }
}

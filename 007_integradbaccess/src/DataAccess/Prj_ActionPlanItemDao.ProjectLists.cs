/*
 * Data access for action-plan items (projects and their tasks) covering three kinds of work. One
 * method builds a project's fixed indicators from administration-item trees, saving each indicator
 * and then its initial targets. Most methods run one stored procedure through
 * SqlHelper.ExecuteDataset on the "conn" app setting and return the first result table, logging
 * and returning null on SqlException. The filter searches map unset optional values to DBNull and
 * turn text into '%' patterns, while one method groups collaborator rows that share an id. The
 * remaining methods walk the Children tree, drop items for which IsCopyVersion is true, and order
 * the rest with CodeTaskComparer(true).
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Collections.Generic;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public partial class Prj_ActionPlanItemDao : GenericDao<Prj_ActionPlanItem, int>, IPrj_ActionPlanItemDao
    {
        /// <summary>
        /// Builds the fixed indicator set for a project. For each of three administration-item type
        /// codes it reads the root nodes, then each root's child nodes, and turns every child into
        /// one saved Prj_ActionPlanIndicator followed by its initial targets. Root nodes themselves
        /// never become indicators. Nothing checks for indicators already on the project, so a
        /// second call adds a second set. Example: if type "IE" has two roots with three and one
        /// children, four indicators of Type 'E' are saved, each followed by its targets.
        /// </summary>
        public void CreateFixedIndicatorsByProject(Prj_ActionPlanItem project, string EmployeeCreatorName)
        {
            // The option is loaded once by key and passed unchanged to every
            // CreateInitialTargetsOfIndicator call below, so every indicator of the project gets
            // its targets from the same option value.
            Gen_SystemOption systemOptionDao = new Gen_SystemOptionDao().Load("WEB_CFG_PRJPARTIALREVISIONDAYANDMONTH");

            // One target DAO instance serves every indicator created in the loops below.
            Prj_ActionPlanIndicatorsTargetDao prjActionPlanIndicatorsTargetDao = new Prj_ActionPlanIndicatorsTargetDao();

            // The order of this list fixes the save order: all "II" indicators first, then "IE",
            // then "IP".
            List<string> typeList = new List<string>() { "II", "IE", "IP"};

            foreach (string typeIndicator in typeList)
            {
                List<Gen_AdministrationItem> mainAdministrationItemNodeDaoList = new Gen_AdministrationItemDao().ListByTypeRootNodes(typeIndicator);

                foreach (Gen_AdministrationItem mainAdministrationItemNodeDao in mainAdministrationItemNodeDaoList)
                {
                    // A new Gen_AdministrationItemDao is created for each root, and the children
                    // lookup takes both the type code and the root's ID.
                    List<Gen_AdministrationItem> administrationItemDaoList = new Gen_AdministrationItemDao().ListByTypeChildrenNodes(typeIndicator, mainAdministrationItemNodeDao.ID);

                    foreach (Gen_AdministrationItem administrationItemDao in administrationItemDaoList)
                    {
                        Prj_ActionPlanIndicator indicatorProject = new Prj_ActionPlanIndicator();

                        // Fixed indicators are top-level, so no parent indicator is set.
                        indicatorProject.ActionPlanIndicatorParent = null;

                        // Maps the three type codes to the single-character Type stored on the
                        // indicator: "II" to 'I', "IE" to 'E' and "IP" to 'O'. Because typeList
                        // holds only these three codes, one branch always matches.
                        if (typeIndicator == "II")  // if Indicators
                        {
                            indicatorProject.Type = 'I';                            
                        }
                        else if (typeIndicator == "IE") // if Economic Indicators
                        {
                            indicatorProject.Type = 'E';                           
                        }
                        else if (typeIndicator == "IP") // if PYI Indicators
                        {
                            indicatorProject.Type = 'O';                            
                        }

                        // Name and Remarks are copied from the administration item, which is also
                        // kept as ReferenceIndicator. The other fields get fixed starting values:
                        // Target 0, RevisionSchedule 120, Trend 'I' and IsFixed true.
                        // DateReference is the local time at each assignment, so indicators from
                        // one call can differ slightly in that timestamp.
                        indicatorProject.ActionPlanItem = project;
                        indicatorProject.Name = administrationItemDao.Name;
                        indicatorProject.DateReference = DateTime.Now;
                        indicatorProject.Target = 0;
                        indicatorProject.ReferenceIndicator = administrationItemDao;  
                        indicatorProject.RevisionSchedule =  120;
                        indicatorProject.Trend = 'I';
                        indicatorProject.Remarks = administrationItemDao.Remarks;
                        indicatorProject.IsFixed = true;

                        // The indicator is saved before its targets are created, so target
                        // creation receives an indicator already stored through
                        // Prj_ActionPlanIndicatorDao.
                        new Prj_ActionPlanIndicatorDao().Save(indicatorProject);

                        // The shared system option comes first, followed by the new indicator, the
                        // creator's name and the project itself.
                        prjActionPlanIndicatorsTargetDao.CreateInitialTargetsOfIndicator(systemOptionDao, indicatorProject, EmployeeCreatorName, project);                        
                    }
                }
            }
        }

        /// <summary>
        /// Runs the procedure with the employee ID as its only argument and returns the first
        /// result table. This method and the other procedure-backed methods here catch only
        /// SqlException, logging it at ERROR with the full exception text and returning null. Any
        /// other exception reaches the caller, and callers must treat a null result as a failed
        /// query.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListInfoProjectsAndTaskEmployee(int employeeID)
        {
            try
            {
                // The connection string is read from the "conn" app setting on every call. The
                // arguments after the procedure name are positional, so reordering them changes
                // which procedure parameter receives which value.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListInfoProjectsAndTaskEmployee",
                                                        employeeID);

                // The DEBUG log entry is written only on the path that returns a table.
                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanArea_ListProjectsDataTable ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItem.GetPrj_ActionPlanArea_ListProjectsDataTable " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes the area ID and then the stage character. Both values appear in the DEBUG and
        /// ERROR log entries, so the arguments of a failing call can be traced.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsByAreaByStage(int areaID, char stage)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsByAreaByStage",
                                                        areaID, stage);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItems_ListProjectsExecute areaID=" + areaID.ToString()
                                + " stage=" + stage.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItems_ListProjectsExecute areaID=" + areaID.ToString()
                                + " stage=" + stage.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes a single state character and returns the first table of the result.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListInfoCountProjectsByState(char projectState)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListInfoCountProjectsByState",
                                                        projectState);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.Prj_ActionPlanItemListInfoCountProjectsExecute ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItemListInfoCountProjectsExecute " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Takes no arguments, so the procedure is called with just the connection string and its
        /// name.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListInfoCountProjectsByAllStates()
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListInfoCountProjectsByAllStates");


                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListInfoCountProjectsByAllStates ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListInfoCountProjectsByAllStates " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes employee ID, limit date and execution state in that order. The DateTime is passed
        /// as given, including its time part.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListInfoCountProjectsLimitDeadlineByEmployee(int employeeID, DateTime daylimit, char executionState)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListInfoCountProjectsLimitDeadlineByEmployee",
                                                        employeeID, daylimit, executionState);

                if (ds.Tables[0] != null)
                {
                    Log.Write("MyProjects.GetPrj_ActionPlanItem_ListInfoCountProjectsLimitDeadlineByEmployee ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("MyProjects.GetPrj_ActionPlanItems_ListAllProjectsByState " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Takes the same arguments in the same order as the method above but runs a different
        /// procedure.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee(int employeeID, DateTime daylimit, char executionState)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee",
                                                        employeeID, daylimit, executionState);

                if (ds.Tables[0] != null)
                {
                    Log.Write("MyProjects.GetPrj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("MyProjects.GetPrj_ActionPlanItem_ListProjectsLimitDeadlineByEmployee " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Runs the eleven-argument search. Every nullable filter becomes DBNull.Value when unset,
        /// so the procedure receives SQL NULL for it; set values are unwrapped and boxed. name and
        /// keyword are not nullable here, and a null for either throws NullReferenceException at
        /// Replace, which the SqlException handler does not catch. typeDate and orderType are
        /// passed unchanged.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListMyProjectsByFilter(int? areaID,
                                                                        string name,
                                                                        DateTime? beginDate,
                                                                        DateTime? endDate,
                                                                        string typeDate,
                                                                        int? collaboratorID,
                                                                        Char? type,
                                                                        Char? state,
                                                                        string keyword,
                                                                        int? employeeID,
                                                                        int orderType)
        {
            try
            {
                // The same pattern repeats for each optional filter below: an unset value becomes
                // DBNull.Value, and the initial null assignment is always overwritten before use.
                object area = null;
                if (areaID.HasValue)
                {
                    area = areaID.Value;
                }
                else
                {
                    area = DBNull.Value;
                }
                object beginD = null;
                if (beginDate.HasValue)
                {
                    beginD = beginDate.Value;
                }
                else
                {
                    beginD = DBNull.Value;
                }
                object endD = null;
                if (endDate.HasValue)
                {
                    endD = endDate.Value;
                }
                else
                {
                    endD = DBNull.Value;
                }
                object coll = null;
                if (collaboratorID.HasValue)
                {
                    coll = collaboratorID.Value;
                }
                else
                {
                    coll = DBNull.Value;
                }
                object ptype = null;
                if (type.HasValue)
                {
                    ptype = type.Value;
                }
                else
                {
                    ptype = DBNull.Value;
                }
                object pstate = null;
                if (state.HasValue)
                {
                    pstate = state.Value;
                }
                else
                {
                    pstate = DBNull.Value;
                }
                object employee = null;
                if (employeeID.HasValue)
                {
                    employee = employeeID.Value;
                }
                else
                {
                    employee = DBNull.Value;
                }
                // Turns the user text into a LIKE pattern: '*' becomes '%' and the whole text is
                // wrapped in '%'. Example: "north*road" becomes "%north%road%", and an empty
                // string becomes "%%", which matches any value.
                name = "%" + name.Replace('*', '%') + "%";
                keyword = "%" + keyword.Replace('*', '%') + "%";
                // The argument order is area, name, begin, end, typeDate, collaborator, type,
                // state, keyword, employee, orderType, and it must stay aligned with the
                // procedure's parameter list.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListMyProjectsByFilter"
                                                        , area, name
                                                        , beginD, endD, typeDate
                                                        , coll
                                                        , ptype, pstate, keyword, employee, orderType);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_MySearchProjects_ByFilter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_SearchMyProjects_ByFilter " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Runs the favourite search with the same conversion rules: unset dates, responsible ID
        /// and state become DBNull.Value, and name and keyword become '%'-wrapped patterns with '*'
        /// as a wildcard. This search has no area or type filter. A null name or keyword throws
        /// before the database is reached.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListMyProjectsFavouriteByFilter(string name,
                                                                            Nullable<DateTime> beginDate,
                                                                            Nullable<DateTime> endDate,
                                                                            string typeDate,
                                                                            int? responsibleID,                                                                            
                                                                            Char? state,
                                                                            string keyword,
                                                                            int? employeeID)
        {
            try
            {
                object beginD = null;
                if (beginDate.HasValue)
                {
                    beginD = beginDate.Value;
                }
                else
                {
                    beginD = DBNull.Value;
                }
                object endD = null;
                if (endDate.HasValue)
                {
                    endD = endDate.Value;
                }
                else
                {
                    endD = DBNull.Value;
                }
                object resp = null;
                if (responsibleID.HasValue)
                {
                    resp = responsibleID.Value;
                }
                else
                {
                    resp = DBNull.Value;
                }
                object pstate = null;
                if (state.HasValue)
                {
                    pstate = state.Value;
                }
                else
                {
                    pstate = DBNull.Value;
                }
                name = "%" + name.Replace('*', '%') + "%";
                keyword = "%" + keyword.Replace('*', '%') + "%";
                // The argument order is name, begin, end, typeDate, responsible, state, keyword,
                // employeeID.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                    "I_Prj_ActionPlanItem_ListMyProjectsFavouriteByFilter"
                                                    , name
                                                    , beginD, endD
                                                    , typeDate
                                                    , resp
                                                    , pstate, keyword, employeeID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_SearchMyProjectsFavorite_ByFilter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("MyProjects.GetPrj_SearchMyProjectsFavorite_ByFilter " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Searches all projects. The center value is sent in the area position, and unset optional
        /// filters become DBNull.Value. employeeID and canSeePrivateProjects are required and
        /// passed straight through, with the bool as the last argument.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListAllProjectsByFilter(int? center,
                                                                        string name,
                                                                        Nullable<DateTime> beginDate,
                                                                        Nullable<DateTime> endDate,
                                                                        string typeDate,
                                                                        int? collaboratorID,
                                                                        Char? state,
                                                                        string keyword,
                                                                        int employeeID,
                                                                        bool canSeePrivateProjects)
        {
            try
            {
                object area = null;
                if (center.HasValue)
                {
                    area = center.Value;
                }
                else
                {
                    area = DBNull.Value;
                }
                object beginD = null;
                if (beginDate.HasValue)
                {
                    beginD = beginDate.Value;
                }
                else
                {
                    beginD = DBNull.Value;
                }
                object endD = null;
                if (endDate.HasValue)
                {
                    endD = endDate.Value;
                }
                else
                {
                    endD = DBNull.Value;
                }
                object coll = null;
                if (collaboratorID.HasValue)
                {
                    coll = collaboratorID.Value;
                }
                else
                {
                    coll = DBNull.Value;
                }
                object pstate = null;
                if (state.HasValue)
                {
                    pstate = state.Value;
                }
                else
                {
                    pstate = DBNull.Value;
                }
                // Builds the same patterns as the other filters: '*' becomes '%' and the text is
                // wrapped in '%'. For example, "a*b" becomes "%a%b%".
                name = "%" + name.Replace('*', '%') + "%";
                keyword = "%" + keyword.Replace('*', '%') + "%";
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"]
                                                        , "I_Prj_ActionPlanItem_ListAllProjectsByFilter"
                                                        , area, name
                                                        , beginD, endD, typeDate, coll
                                                        , pstate, keyword, employeeID, canSeePrivateProjects);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Projects.GetPrj_ActionPlanItem_ListAllProjectsByFilter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Projects.GetPrj_ActionPlanItem_ListAllProjectsByFilter " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Takes the area near the end: the order is name, begin, end, typeDate, collaborator,
        /// state, keyword, area, employeeID, canSeePrivateProjects. This differs from
        /// GetPrj_ActionPlanItem_ListAllProjectsByFilter, where the area comes first. An unset area
        /// is sent as DBNull.Value like the other optional filters.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListAllProjectsByFilterByArea(string name,
                                                                             Nullable<DateTime> beginDate,
                                                                             Nullable<DateTime> endDate,
                                                                             string typeDate,
                                                                             int? collaboratorID,
                                                                             Char? state,
                                                                             string keyword,
                                                                             int? areaID,
                                                                             int employeeID,
                                                                             bool canSeePrivateProjects)
        {
            try
            {
                object beginD = null;
                if (beginDate.HasValue)
                {
                    beginD = beginDate.Value;
                }
                else
                {
                    beginD = DBNull.Value;
                }
                object endD = null;
                if (endDate.HasValue)
                {
                    endD = endDate.Value;
                }
                else
                {
                    endD = DBNull.Value;
                }
                object coll = null;
                if (collaboratorID.HasValue)
                {
                    coll = collaboratorID.Value;
                }
                else
                {
                    coll = DBNull.Value;
                }
                object pstate = null;
                if (state.HasValue)
                {
                    pstate = state.Value;
                }
                else
                {
                    pstate = DBNull.Value;
                }
                object parea = null;
                if (areaID.HasValue)
                {
                    parea = areaID.Value;
                }
                else
                {
                    parea = DBNull.Value;
                }
                name = "%" + name.Replace('*', '%') + "%";
                keyword = "%" + keyword.Replace('*', '%') + "%";
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                                        "I_Prj_ActionPlanItem_ListAllProjectsByFilterByArea"
                                                        , name,
                                                        beginD, endD, typeDate, coll,
                                                        pstate, keyword, parea, employeeID, canSeePrivateProjects);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Projects.GetPrj_SearchAllProjects_ByState_ByArea_ByFilter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Projects.GetPrj_SearchAllProjects_ByState_ByArea_ByFilter " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Collapses the procedure's rows into one row per first-column value, merging only
        /// consecutive rows with the same value, so grouping is complete only if rows arrive
        /// ordered by that column. The first three values come from the group's first row. Column 3
        /// values are left-trimmed and joined with "&lt;/br&gt;", and each column 4 value is
        /// followed by "-". Rows need at least five columns. Example: (7,A,B," 1.2",10) and
        /// (7,A,B," 1.3",11) give "7","A","B","1.2&lt;/br&gt;1.3","10-11-".
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListCollaboratorsAndTaskByItem(int itemID)
        {
            DataTable result = null;
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListCollaboratorsAndTaskByItem", itemID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItemListCollaboratorsAndTaskByItem ", Log.DEBUG);
                    // Only the column names are copied. DataColumnCollection.Add(string) creates
                    // string columns, so every value comes back as text whatever its source type.
                    DataTable dtResult = new DataTable();

                    foreach (DataColumn col in ds.Tables[0].Columns)
                    {
                        dtResult.Columns.Add(col.ColumnName);
                    }

                    // These accumulators hold the group being built, and an empty idResult means
                    // no group has started yet.
                    string idResult = "";
                    string collabResult = "";
                    string initialsResult = "";
                    string codeTaskResult = "";
                    string codeResult = "";

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A different first-column value closes the current group and starts a new
                        // one. An empty or DBNull first column gives "", which equals the starting
                        // value. A leading row with such a value is therefore appended to the
                        // empty accumulators, and a group whose id is empty is never added to the
                        // output.
                        if (idResult != dr[0].ToString())
                        {
                            if (!String.IsNullOrEmpty(idResult))
                            {
                                dtResult.Rows.Add(idResult, collabResult, initialsResult, codeTaskResult, codeResult);
                            }

                            idResult = dr[0].ToString();
                            collabResult = dr[1].ToString();
                            initialsResult = dr[2].ToString();
                            codeTaskResult = dr[3].ToString().TrimStart();

                            // Each code is followed by "-", so the finished string always ends in
                            // a dash.
                            codeResult = dr[4].ToString() + "-";
                        }
                        else
                        {
                            codeTaskResult = codeTaskResult + "</br>" + dr[3].ToString().TrimStart() + "" + "";

                            codeResult = codeResult + dr[4].ToString() + "-";
                        }
                    }

                    // Adds the last group, which the loop never writes because no later row
                    // changes the id.
                    if (!String.IsNullOrEmpty(idResult))
                    {
                        dtResult.Rows.Add(idResult, collabResult, initialsResult, codeTaskResult, codeResult);
                    }

                    result = dtResult;
                }
                else
                {
                    result = null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItemListCollaboratorsAndTaskByItem " + e.ToString(), Log.ERROR);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Passes the area ID and then the employee ID; the log entries record only the area ID.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsDataTableByEmployeeByArea(int areaID, int employeeID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsDataTableByEmployeeByArea",
                                                        areaID, employeeID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTable areaID=" + areaID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTable :areaID=" + areaID.ToString() 
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes the employee ID and then the stage character, and the log entries record only the
        /// employee ID.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsDataTableByEmployeeByStage(int employeeID, char stage)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsDataTableByStageByEmployee",
                                                        employeeID, stage);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTable employeeID=" + employeeID.ToString(), 
                                Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTable :employeeID=" + employeeID.ToString() 
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes only the employee ID and returns the first table of the result.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsDataTableFavorite(int employeeID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsDataTableFavorite",
                                                        employeeID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTableFavorite ",
                                Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanArea_ListProjectsDataTableFavorite " + e.ToString()
                                , Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes the employee ID followed by the fixed character arguments 'H' and 'X', which
        /// callers cannot change.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee(int employeeID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsDataTableByEmployee",
                                                        employeeID, 'H', 'X');

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee employeeID=" + employeeID.ToString(),
                                Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsDataTableByEmployee :employeeID=" + employeeID.ToString()
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes the state character and then the responsible ID, and returns the first table
        /// unchanged.
        /// </summary>
        public DataTable GetPrj_Prj_ActionPlanItem_ReturnIDByStateAndResponsible(char stateProject, int responsibleID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ReturnIDByStateAndResponsible",
                                                                stateProject, responsibleID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("ProjectList.GetPrj_Prj_ActionPlanItem_ReturnIDByStateAndResponsible stateProject="
                        + stateProject.ToString() + "responsibleID="
                        + responsibleID, Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("ProjectList.GetPrj_Prj_ActionPlanItem_ReturnIDByStateAndResponsible stateProject="
                            + stateProject.ToString() + "responsibleID="
                            + responsibleID + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Passes only the project ID, which is also written to both log entries.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification(int projectID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification",
                                                        projectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification projectID=" + projectID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListProjectsChildrenByProjectDataPlanification :projectID=" + projectID.ToString() 
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// A missing date is sent as DBNull.Value, and a present one is passed as the boxed
        /// nullable, which boxes the underlying DateTime. On SqlException this method logs at DEBUG
        /// level with e.Message only, rather than the full exception text, before returning null.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListByActualEndByDateByAlertDays(Nullable<DateTime> date, int AlertDays)
        {
            try
            {
                object pdate;
                if (!date.HasValue)
                {
                    pdate = DBNull.Value;
                }
                else 
                {
                    pdate = date;
                }
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItem_ListByActualEndByDateByAlertDays", pdate, AlertDays);

                if (ds.Tables[0] != null)
                {
                    // ToString on a nullable with no value returns an empty string, so the log
                    // shows "date: " with nothing after it.
                    Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByActualEndByDateByAlertDays. date: " + date.ToString()
                            + "; AlertDays: " + AlertDays.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListByActualEndByDateByAlertDays. date: " + date.ToString()
                            + "; AlertDays: " + AlertDays.ToString()
                            + ". Exception: " + e.Message, Log.DEBUG);
                return null;
            }
        }

        /// <summary>
        /// Flattens a project tree into one list in depth-first pre-order: the item itself, then
        /// each child in comparer order followed by that child's whole subtree. Children for which
        /// IsCopyVersion is true are skipped together with everything below them. The item passed
        /// in is always included, whether or not it is a copy version. Example: if the comparer
        /// orders children B then C and B has child D, the result is [project, B, D, C].
        /// </summary>
        public List<Prj_ActionPlanItem> ListAllTaskAndSubtaskByProject (Prj_ActionPlanItem project)
        {
            try
            {
                List<Prj_ActionPlanItem> taskList = new List<Prj_ActionPlanItem>();

                taskList.Add(project);              
                // The copy of Children is sorted, so the project's own collection keeps its order.
                List<Prj_ActionPlanItem> children = new List<Prj_ActionPlanItem>(project.Children);

                // If sorting throws IndexOutOfRangeException, this level logs the project code and
                // returns null.
                try
                {
                    IComparer<Prj_ActionPlanItem> comparer = new CodeTaskComparer(true);
                    children.Sort(comparer);
                }
                catch (IndexOutOfRangeException e)
                {
                    Log.Write("ERROR: Index out of range in ListAllTaskAndSubtaskByProject with project.Code: " 
                        + project.Code + "; Error: " + e.Message, Log.ERROR);

                    return null;
                }

                foreach (Prj_ActionPlanItem taskDao in children)
                {
                    if (!this.IsCopyVersion(taskDao))
                    {
                        // A null from any subtree is returned straight up, so one failing level
                        // makes the whole call return null rather than a partial list.
                        List<Prj_ActionPlanItem> subTaskList = this.ListAllTaskAndSubtaskByProject(taskDao);
                        if (subTaskList == null)
                        {
                            return null;
                        }
                        taskList.AddRange(subTaskList);
                    }
                }           

                Log.Write("Prj_ActionPlanItemDao.ListAllTaskAndSubtaskByProject projectID=" + project.ID.ToString(), 
                            Log.DEBUG);

                return taskList;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.ListAllTaskAndSubtaskByProject :projectID=" + project.ID.ToString()
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Builds a three-column table of ID, code and name for the direct children of the project
        /// loaded by ID, leaving out copy versions. Unlike ListAllTaskAndSubtaskByProject, a
        /// sorting failure does not return null here. It is logged, and the rows are written in the
        /// order the children were collected. The columns are untyped, so values are stored as
        /// strings.
        /// </summary>
        public DataTable GetPrj_ActionPlanItem_ListChildrenByProject(int projectID)
        {
            try
            {
                DataTable dtProjects = new DataTable();
                dtProjects.Columns.Add("pk_ActionPlanItemID");
                dtProjects.Columns.Add("ActionPlanItemCode");
                dtProjects.Columns.Add("ActionPlanItemName");

                Prj_ActionPlanItem projectFather = this.Load(projectID);

                List<Prj_ActionPlanItem> children = new List<Prj_ActionPlanItem>();

                foreach (Prj_ActionPlanItem child in projectFather.Children)
                {
                    if (!this.IsCopyVersion(child))
                    {
                        children.Add(child);
                    }
                }

                // startsWith is used only in the error log message.
                string startsWith = projectFather.Code + ".";
                try
                {
                    IComparer<Prj_ActionPlanItem> comparer = new CodeTaskComparer(true);
                    children.Sort(comparer);
                }
                catch (IndexOutOfRangeException e)
                {
                    Log.Write("ERROR: Index out of range in GetPrj_ActionPlanItem_ListChildrenByProject with startsWith: " 
                        + startsWith + "; Error: " + e.Message, Log.ERROR);
                }

                foreach (Prj_ActionPlanItem project in children)
                {
                    DataRow dr = dtProjects.NewRow();
                    dr["pk_ActionPlanItemID"] = project.ID;
                    dr["ActionPlanItemCode"] = project.Code;
                    dr["ActionPlanItemName"] = project.Name;
                    dtProjects.Rows.Add(dr);
                }

                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListChildrenByProject projectID=" + projectID.ToString(), Log.DEBUG);
                return dtProjects;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanItemDao.GetPrj_ActionPlanItem_ListChildrenByProject :projectID=" + projectID.ToString() 
                            + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Looks up items through ListByProperties with the single property "Code". The list is
        /// returned as given, with no removal of copy versions and no sorting.
        /// </summary>
        public List<Prj_ActionPlanItem> ListByCode(string code)
        {
            Dictionary<string, Object> dictionary = new Dictionary<String, Object>();
            dictionary.Add("Code", code);

            List<Prj_ActionPlanItem> result = new Prj_ActionPlanItemDao().ListByProperties(dictionary);

            Log.Write("Prj_ActionPlanItemDao.ListByCode code=" + code, Log.DEBUG);
            return result;
        }

        /// <summary>
        /// Queries items whose Parent property is the given project, removes copy versions and
        /// sorts the rest with CodeTaskComparer(true). A sorting failure is logged and the list is
        /// returned unsorted. Exceptions from the query itself are not caught here.
        /// </summary>
        public List<Prj_ActionPlanItem> ListChildrenByProject(Prj_ActionPlanItem project)
        {
            Dictionary<string, Object> dictionary = new Dictionary<String, Object>();
            dictionary.Add("Parent", project);

            List<Prj_ActionPlanItem> result = new Prj_ActionPlanItemDao().ListByProperties(dictionary);   

            // Walks backwards so RemoveAt shifts only items already checked; a forward loop would
            // skip the item after each removal.
            for (int i = result.Count - 1; i >= 0; i--)
            {
                if (new Prj_ActionPlanItemDao().IsCopyVersion(result[i]))
                {
                    result.RemoveAt(i);
                }
            }

            // This string is used only in the error log message below.
            string startsWith = project.Code + ".";

            try
            {
                IComparer<Prj_ActionPlanItem> comparer = new CodeTaskComparer(true);
                result.Sort(comparer);
            }
            catch (IndexOutOfRangeException e)
            {
                Log.Write("ERROR: Index out of range in GetPrj_ActionPlanItem_ListChildrenByProject with startsWith: " + startsWith + "; Error: " + e.Message, Log.ERROR);
            }

            Log.Write("Prj_ActionPlanItemDao.ListChildrenByProject projectID=" + project.ID.ToString(), Log.DEBUG);
            return result;
        }
    }
}

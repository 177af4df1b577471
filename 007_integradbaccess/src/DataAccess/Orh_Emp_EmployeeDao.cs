/*
 * Reads and updates employee records in two ways: NHibernate criteria queries run on the session
 * that a new BurrowFramework instance hands out, and stored procedures run through SqlHelper with
 * the connection string stored under the "conn" app setting. Employees are filtered mostly by
 * single-character Status codes ('A', 'P', 'X', 'H', 'Y') and by subqueries over job assignments
 * (R_Employee_Job) or user accounts (Gen_User). The keyword lookups form a chain: each
 * GetEmployeeByKeyword* method splits "surname, name", calls its matching list method, and that
 * method narrows the result of GetEmployeeListByKeyword to one collaborator set. Most
 * stored-procedure methods log a SqlException and return null. GetNextUpperCode uses the nested
 * CodeComparer to find the highest code and build the next one.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate.Burrow;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for Orh_Emp_EmployeeDao.
    /// </summary>
    public class Orh_Emp_EmployeeDao : GenericDao<Orh_Emp_Employee, int>, IOrh_Emp_EmployeeDao
    {
        /// <summary>
        /// Return all employees from job filtering by EmployeeJobtype and active employee
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public IList<Orh_Emp_Employee> GetEmployeeListByJobByEmployeeJobTypeActive(int jobID, string type)
        {
            // The subquery projects only the employee part of the composite key, so the outer
            // query can test employee IDs with an IN clause.
            DetachedCriteria d = DetachedCriteria.For(typeof(R_Employee_Job))
                .SetProjection(NHibernate.Criterion.Projections.Property("ID.EmpID"));

            // The job filter is always applied. The Type filter is added only when type is
            // non-null, so a null type returns employees of every job type. The assignment must
            // also be open (EndDate null) and consolidated (IsNotConsolidated false).
            NHibernate.Criterion.ICriterion crit = Restrictions.Eq("ID.JobID", jobID);
            if (type != null)
                crit = Restrictions.And(crit, Restrictions.Eq("ID.Type", type));
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.IsNull("EndDate"));
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.Eq("ID.IsNotConsolidated", false));

            d.Add(crit);

            // The result is every employee whose ID appears in the subquery, sorted by surname and
            // then by name. An employee with two matching assignments is still listed only once,
            // because the match is an IN test.
            return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Subqueries.PropertyIn("ID", d))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>();
        }


        /// <summary>
        /// Delegates to the photo DAO, whose Exist call is keyed by the same employee ID.
        /// </summary>
        public bool HasPhoto(int empID)
        {
            Orh_Emp_EmployeePhotoDao myDao = new Orh_Emp_EmployeePhotoDao();
            return myDao.Exist(empID);            
        }


        public List<Orh_Emp_Employee> ListByStatus(char cStatus)
        {
            // Every listed association is joined eagerly, so these properties are loaded by the
            // same query and can be read without further round trips. The map and the criterion go
            // to the inherited ListByCriteria.
            Dictionary<string, NHibernate.FetchMode> fetchModes = new Dictionary<string, NHibernate.FetchMode>() {
				{"WorkCenter", NHibernate.FetchMode.Eager},
				{"CostCenter", NHibernate.FetchMode.Eager},
				{"ProfessionalGroup", NHibernate.FetchMode.Eager},
				{"SalaryGroup", NHibernate.FetchMode.Eager},
                {"Type", NHibernate.FetchMode.Eager},
				{"WorkLevel", NHibernate.FetchMode.Eager},
				{"WorkSubdivision", NHibernate.FetchMode.Eager},
				{"Group", NHibernate.FetchMode.Eager},
				{"Nacionality1", NHibernate.FetchMode.Eager},
				{"Nacionality2", NHibernate.FetchMode.Eager},
                {"ContractType", NHibernate.FetchMode.Eager}

			};

            // Equality on the single-character Status column, for example 'A' or 'P'.
            return ListByCriteria(fetchModes, Restrictions.Eq("Status", cStatus));
        }

        public List<Orh_Emp_Employee> ListByCode(string code)
        {
            // Same eager-fetch set as ListByStatus, including ContractType.
            Dictionary<string, NHibernate.FetchMode> fetchModes = new Dictionary<string, NHibernate.FetchMode>() {
				{"WorkCenter", NHibernate.FetchMode.Eager},
				{"CostCenter", NHibernate.FetchMode.Eager},
				{"ProfessionalGroup", NHibernate.FetchMode.Eager},
				{"SalaryGroup", NHibernate.FetchMode.Eager},
                {"Type", NHibernate.FetchMode.Eager},
				{"WorkLevel", NHibernate.FetchMode.Eager},
				{"WorkSubdivision", NHibernate.FetchMode.Eager},
				{"Group", NHibernate.FetchMode.Eager},
				{"Nacionality1", NHibernate.FetchMode.Eager},
				{"Nacionality2", NHibernate.FetchMode.Eager},
                {"ContractType", NHibernate.FetchMode.Eager}

			};

            // Exact match on Code; no wildcard is added.
            return ListByCriteria(fetchModes, Restrictions.Eq("Code", code));
        }

        public List<Orh_Emp_Employee> ListBySurnameByStatus(string sSurname, char cStatus)
        {
            // This fetch set leaves out ContractType, unlike ListByStatus and ListByCode.
            Dictionary<string, NHibernate.FetchMode> fetchModes = new Dictionary<string, NHibernate.FetchMode>() {
				{"WorkCenter", NHibernate.FetchMode.Eager},
				{"CostCenter", NHibernate.FetchMode.Eager},
				{"ProfessionalGroup", NHibernate.FetchMode.Eager},
				{"SalaryGroup", NHibernate.FetchMode.Eager},
                {"Type", NHibernate.FetchMode.Eager},
				{"WorkLevel", NHibernate.FetchMode.Eager},
				{"WorkSubdivision", NHibernate.FetchMode.Eager},
				{"Group", NHibernate.FetchMode.Eager},
				{"Nacionality1", NHibernate.FetchMode.Eager},
				{"Nacionality2", NHibernate.FetchMode.Eager}
			};

            // Restrictions.Like uses sSurname as the full pattern, so a partial match needs the
            // caller to include '%'. For example, "Gar%" matches "Garcia", but "Gar" matches only
            // "Gar".
            return ListByCriteria(fetchModes, Restrictions.And(Restrictions.Like("Surname", sSurname), Restrictions.Eq("Status", cStatus)));
        }

        /// <summary>
        /// Returns the initials of the employees with the given status
        /// </summary>
        /// <param name="cStatus"></param>
        /// <returns></returns>
        public List<char> ListEmployeesInitialsByStatus(char cStatus)
        {
            // Any exception, including a NullReferenceException from a null row, is caught below
            // and gives an empty list rather than null.
            List<char> initialsList;
            try
            {
                initialsList = new List<char>();

                // The named query is declared in the NHibernate mappings and takes a single
                // parameter called "status".
                IQuery q = new BurrowFramework().GetSession().GetNamedQuery("ListInitialsByStatus");
                q.SetCharacter("status", cStatus);
                IList list = q.List();

                // Each row is mapped to one character, so the list keeps the query's row count and
                // order. "garcia" becomes 'G', and an empty string becomes a space.
                foreach (object o in list)
                {
                    if (o.ToString() != "")
                        initialsList.Add(o.ToString().ToUpper()[0]);
                    else
                        initialsList.Add(' ');
                }

                return initialsList;
            }
            catch (Exception e)
            {
                // The log line records the status that failed together with the full exception
                // text.
                string s = "Orh_Emp_EmployeeDao.ListEmployeesInitialsByStatus. status=" + cStatus + "  " + e.ToString();
                Log.Write(s, Log.ERROR);
                return new List<char>();
            }
        }

        /// <summary>
        /// Returns all the employees that are collaborators or performers or responsibles of the tasks of the action plan descendants
        /// </summary>
        /// <param name="actionPlanID"></param>
        /// <returns></returns>
        public IList<Orh_Emp_Employee> ListCollaboratorsOrResponsiblesInActionPlanDescendants(int actionPlanID)
        {
            try
            {
                // The action plan ID is the procedure's only argument. Only the pk_EmpID column of
                // the first result table is read.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employee_ListCollaboratorsOrResponsiblesInActionPlanDescendants", actionPlanID);
                List<Orh_Emp_Employee> l = new List<Orh_Emp_Employee>();
                // Each row triggers its own Load call, so n rows cost n entity loads after the
                // procedure runs. An empty table gives an empty list, not null.
                foreach (DataRow fila in ds.Tables[0].Rows)
                {
                    Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(fila["pk_EmpID"]));
                    l.Add(emp);

                }

                Log.Write("MyProjectys.GetPrj_ActionPlanItem_ListProjectsDescendantbyProject projectID=" + actionPlanID.ToString(), Log.DEBUG);
                return l;
            }
            catch (SqlException e)
            {
                // Only a SqlException is caught here, and it gives null. Other exceptions, such as
                // a failing Load, reach the caller.
                Log.Write("MyProjectys.GetPrj_ActionPlanItem_ListProjectsDescendantbyProject :projectID=" + actionPlanID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }


        public IList<Orh_Emp_Employee> GetEmployeeListByStringSearch(string search)
        {
            // Searches active employees only (Status 'A').
            return GetEmployeeListByStringSearch(search, false);
        }


        public IList<Orh_Emp_Employee> GetEmployeeListByStringSearch(string search, bool searchExternal)
        {
            // A user-typed '*' becomes the SQL wildcard '%'. MatchMode.Anywhere also wraps the
            // pattern in '%', so "gar*ia" becomes "%gar%ia%". A null search throws here.
            search = search.Replace("*", "%");

            // The only difference between the branches is that searchExternal also accepts Status
            // 'X' as well as 'A'.
            if (searchExternal)
            {
                // A match on code, surname or name is enough; the status condition applies to all
                // three. Results are ordered by surname, then code, then name.
                return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                    .Add((Restrictions.Like("Code", search, MatchMode.Anywhere)
                    || Restrictions.Like("Surname", search, MatchMode.Anywhere)
                    || Restrictions.Like("Name", search, MatchMode.Anywhere))
                        && (Restrictions.Eq("Status", 'A') || Restrictions.Eq("Status", 'X'))) 
                    .AddOrder(Order.Asc("Surname"))
                    .AddOrder(Order.Asc("Code"))
                    .AddOrder(Order.Asc("Name"))
                    .List<Orh_Emp_Employee>();
            }
            else
            {
                // Same text match as the branch above, but only Status 'A'.
                return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                    .Add((Restrictions.Like("Code", search, MatchMode.Anywhere) 
                    || Restrictions.Like("Surname", search, MatchMode.Anywhere)
                    || Restrictions.Like("Name", search, MatchMode.Anywhere)) 
                        && Restrictions.Eq("Status", 'A'))
                    .AddOrder(Order.Asc("Surname"))
                    .AddOrder(Order.Asc("Code"))
                    .AddOrder(Order.Asc("Name"))
                    .List<Orh_Emp_Employee>();
            }
        }


        public IList<Orh_Emp_Employee> GetEmployeeListByCodeByStringSearch(string search)
        {
            // MatchMode.Start appends '%' only at the end, so "E*1" becomes "E%1%". Here the code
            // must begin with the search text. No status filter is applied.
            search = search.Replace("*", "%");
            
            // Code is sorted descending here, between an ascending surname and an ascending name.
            IList<Orh_Emp_Employee> list = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Restrictions.Like("Code", search, MatchMode.Start))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Desc("Code"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>();
            
            return list;
        }

        /// <summary>
        /// Return all employees for a search string
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public List<Orh_Emp_Employee> GetEmployeeListByCardID(string search)
        {
            // Exact equality on CardID. The "as" cast gives null if the list NHibernate returns is
            // not a List<T>.
            List<Orh_Emp_Employee> result = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Restrictions.Eq("CardID", search))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Desc("Code"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;

            return result;
        }




        public int GetNumEmployeesByStatus(char cStatus)
        {
            // Counts distinct IDs of employees with the given status. The UniqueResult value is
            // unboxed straight to int.
            int countCollaborators = (int)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Restrictions.Eq("Status", cStatus))
                .SetProjection(NHibernate.Criterion.Projections.CountDistinct("ID"))
                .UniqueResult();

            return countCollaborators;
        }



        /// <summary>
        /// Returns the employees and collaborators that belong to this project
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public DataTable GetEmployee_ListAllCollaboratorsByProjectID(int projectID)
        {
            try
            {


                // Returns the first result table of the procedure for the given project, or null
                // when a SqlException is logged.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employee_ListAllCollaboratorsByProjectID", projectID);
                if (ds.Tables[0] != null)
                {

                    Log.Write("Orh_Emp_EmployeeDao.GetEmployee_ListAllCollaboratorsByProjectID ", Log.DEBUG);
                    return ds.Tables[0];

                }
            }
            catch (SqlException e)
            {
                Log.Write("Orh_Emp_EmployeeDao.GetEmployee_ListAllCollaboratorsByProjectID " + e.ToString(), Log.ERROR);
            }
            return null;

        }


        /// <summary>
        /// Returns all the employees, the type field is 'EO', with no Job
        /// </summary>
        /// <returns></returns>
        public List<Orh_Emp_Employee> GetAllUnassignedActiveEmployees()
        {
            // The subquery lists employees who hold an open, consolidated job assignment of type
            // "EO".
            DetachedCriteria d = DetachedCriteria.For(typeof(R_Employee_Job))
                .SetProjection(NHibernate.Criterion.Projections.Property("ID.EmpID"));

            // This starts from the fixed type "EO" rather than from a job ID, so assignments to
            // any job count.
            NHibernate.Criterion.ICriterion crit = Restrictions.Eq("ID.Type", "EO");
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.IsNull("EndDate"));
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.Eq("ID.IsNotConsolidated", false));

            d.Add(crit);

            // PropertyNotIn inverts the job method above: it keeps active employees (Status 'A')
            // whose ID has no such assignment, sorted by surname and then by name.
            return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Subqueries.PropertyNotIn("ID", d))
                .Add(Restrictions.Eq("Status", 'A'))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;
        }

        /// <summary>
        /// Returns all the employees that are active, external or potential without user
        /// </summary>
        /// <returns></returns>
        public List<Orh_Emp_Employee> GetAllActiveExternalOrPotentialEmployeesWithoutUser()
        {
            // Projecting the Employee association yields the employee key held by each user.
            // IsNotNull keeps nulls out of the list, because an SQL NOT IN whose list contains a
            // null matches no rows.
            DetachedCriteria d = DetachedCriteria.For(typeof(Gen_User))
                .SetProjection(NHibernate.Criterion.Projections.Property("Employee"))
                .Add(Restrictions.IsNotNull("Employee"));

            // Keeps employees with Status 'A', 'P' or 'X' who are not linked to any user, sorted
            // by surname and then by name.
            List<Orh_Emp_Employee> resultat = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Subqueries.PropertyNotIn("ID", d))
                .Add(Restrictions.Eq("Status", 'A') || Restrictions.Eq("Status", 'P') || Restrictions.Eq("Status", 'X'))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;

            return resultat;
        }


        /// <summary>
        /// Returns all the employees that are active, external or potential, the type field is 'EO', with no Job
        /// </summary>
        /// <returns></returns>
        public List<Orh_Emp_Employee> GetAllUnassignedActiveExternalOrPotentialEmployees()
        {
            // Same open, consolidated "EO" assignment subquery as GetAllUnassignedActiveEmployees.
            DetachedCriteria d = DetachedCriteria.For(typeof(R_Employee_Job))
                .SetProjection(NHibernate.Criterion.Projections.Property("ID.EmpID"));

            NHibernate.Criterion.ICriterion crit = Restrictions.Eq("ID.Type", "EO");
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.IsNull("EndDate"));
            if (crit != null)
                crit = Restrictions.And(crit, Restrictions.Eq("ID.IsNotConsolidated", false));
            d.Add(crit);

            // Same NOT IN test as GetAllUnassignedActiveEmployees, but with statuses widened to
            // 'A', 'P' and 'X'.
            List<Orh_Emp_Employee> resultat = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Subqueries.PropertyNotIn("ID", d))
                .Add(Restrictions.Eq("Status", 'A') || Restrictions.Eq("Status", 'P') || Restrictions.Eq("Status", 'X'))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;

            return resultat;
        }


        /// <summary>
        /// Returns the employees sorted by {suitability & active & surname & name} for a specific job
        /// Suitability depends on the EmpJobCats table
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="showOnlyCompulsory"></param>
        /// <param name="getEmpPhotos"></param>
        /// <param name="maxResults"></param>
        /// <returns></returns>
        public DataTable GetEmployeesSuitableForJob(int jobID, bool showOnlyCompulsory, bool getEmpPhotos, int maxResults, bool onlyEmpsWithoutJob, List<int> EmpIDsList)
        {
            // Joins the IDs with commas for the procedure, for example [3, 7, 12] becomes
            // "3,7,12". An empty list gives "", and a null list throws before the try block.
            string empIDsStr = "";
            foreach (int empID in EmpIDsList)
                empIDsStr += empID + ",";
            // Removes the comma left after the last ID; this runs only when at least one ID was
            // appended.
            if (empIDsStr.Length > 0)
                empIDsStr = empIDsStr.Remove(empIDsStr.Length - 1);

            try
            {
                // SqlHelper matches these values to the procedure's parameters by position, so
                // their order must follow the procedure's parameter order.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employees_GetEmployeesSuitableForJob", jobID, showOnlyCompulsory, getEmpPhotos, maxResults, onlyEmpsWithoutJob, empIDsStr);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeDao.GetEmployeesSuitableForJob jobID=" + jobID, Log.DEBUG);
                    return ds.Tables[0];
                }
            }
            catch (SqlException e)
            {
                Log.Write("Orh_Emp_EmployeeDao.GetEmployeesSuitableForJob jobID=" + jobID + " " + e.ToString(), Log.ERROR);
            }

            return null;
        }


        /// <summary>
        /// Returns employee competences scoring for a specific job
        /// If jobID == 0 the job is formed with all the competences registered by the employee
        /// </summary>
        /// <param name="empID"></param>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public DataTable GetEmployeeCompetencesScore(int empID, int jobID, bool onlyCompulsory)
        {
            try
            {
                // Positional arguments again: empID, then jobID, then onlyCompulsory.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employees_GetEmployeeCompetencesScore", empID, jobID, onlyCompulsory);
                if (ds.Tables[0] != null)
                {
                    // A successful call is logged at DEBUG with all three inputs before the first
                    // table is returned.
                    Log.Write(String.Format("Orh_Emp_EmployeeDao.I_Employees_GetEmployeeCompetencesScore empID={0}, jobID={1}, onlyCompulsory={2}", empID, jobID, onlyCompulsory), Log.DEBUG);
                    return ds.Tables[0];
                }
            }
            catch (SqlException se)
            {
                // On a SqlException the inputs and the exception are logged, and the method falls
                // through to return null.
                Log.Write(String.Format("Orh_Emp_EmployeeDao.I_Employees_GetEmployeeCompetencesScore empID={0}, jobID={1}, onlyCompulsory={2}  {3}", empID, jobID, onlyCompulsory, se.ToString()), Log.ERROR);
            }

            return null;
        }


        /// <summary>
        /// Returns all employees according to the  following conditions: status and work center
        /// </summary>
        /// <param name="status"></param>
        /// <param name="workCenter"></param>
        /// <returns></returns>
        public List<Orh_Emp_Employee> ListByStatusByWorkCenter(char status, Gen_AdministrationItem workCenter)
        {
            // Same eager fetches as ListBySurnameByStatus, without ContractType.
            Dictionary<string, NHibernate.FetchMode> fetchModes = new Dictionary<string, NHibernate.FetchMode>() {
				{"WorkCenter", NHibernate.FetchMode.Eager},
				{"CostCenter", NHibernate.FetchMode.Eager},
				{"ProfessionalGroup", NHibernate.FetchMode.Eager},
				{"SalaryGroup", NHibernate.FetchMode.Eager},
                {"Type", NHibernate.FetchMode.Eager},
				{"WorkLevel", NHibernate.FetchMode.Eager},
				{"WorkSubdivision", NHibernate.FetchMode.Eager},
				{"Group", NHibernate.FetchMode.Eager},
				{"Nacionality1", NHibernate.FetchMode.Eager},
				{"Nacionality2", NHibernate.FetchMode.Eager}
			};

            // WorkCenter is compared as an entity, so NHibernate matches it by the identifier of
            // the Gen_AdministrationItem passed in.
            return ListByCriteria(fetchModes, Restrictions.And(Restrictions.Eq("Status", status), Restrictions.Eq("WorkCenter", workCenter)));
        }


        /// <summary>
        /// Returns all employees according to the  following conditions: status and work center
        /// </summary>
        /// <param name="status"></param>
        /// <param name="workCenter"></param>
        /// <returns></returns>
        public List<Orh_Emp_Employee> ListByStatusByWorkCenterOrdered(char status, Gen_AdministrationItem workCenter)
        {
            // Same filter as ListByStatusByWorkCenter, but with no eager fetches and sorted by
            // surname, where true means ascending.
            ICriteria c = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee));
            c.Add(Restrictions.Eq("Status", status))
                .Add(Restrictions.Eq("WorkCenter", workCenter))
                .AddOrder(new Order("Surname", true));
            return c.List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;
        }

        public DateTime? GetEmployeeExpectativesLastUpdate(int empID)
        {
            try
            {
                // The scalar is converted with "as", so a database null gives null. A SqlException
                // is logged and gives null.
                DateTime? date = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_Employees_GetEmployeeExpectativesLastUpdate", empID) as DateTime?;
                // The DEBUG line is written whether or not a date was found.
                Log.Write(String.Format("Orh_Emp_EmployeeDao.GetEmployeeExpectativesLastUpdate empID={0}", empID), Log.DEBUG);
                return date;
            }
            catch (SqlException se)
            {
                Log.Write(String.Format("Orh_Emp_EmployeeDao.GetEmployeeExpectativesLastUpdate empID={0}  {1}", empID, se.ToString()), Log.ERROR);
            }

            return null;
        }


        /// <summary>
        /// Return the first employee matching the keyword ("surname, name" narrows by name), or null if none matches
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public Orh_Emp_Employee GetEmployeeByKeyword(string keyword)
        {
            // Only the first two comma-separated parts are used. "Garcia, Ana" searches for
            // "Garcia" and then narrows by "Ana".
            string[] vKeywords = keyword.Split(new char[] { ',' });
            // Returns active employees whose code, surname, name or user login contains the
            // surname part.
            IList<Orh_Emp_Employee> empList = GetEmployeeListByKeyword(vKeywords[0].Trim());
            if (empList.Count > 0)
            {
                // The emptiness test uses the untrimmed part, so "Garcia, " passes. Its trimmed
                // value "" is contained in every name, so the first employee is returned.
                if (vKeywords.Length > 1 && !String.IsNullOrEmpty(vKeywords[1]))
                {
                    foreach (Orh_Emp_Employee emp in empList)
                    {
                        // Case-insensitive substring test on Name. The first match in surname,
                        // code and name order wins. If none matches, control falls through to
                        // null.
                        if (emp.Name.ToLower().Contains(vKeywords[1].Trim().ToLower()))
                            return emp;
                    }
                }
                else
                    return empList[0];
            }
            return null;
        }



        public IList<Orh_Emp_Employee> GetEmployeeListByKeyword(string keyword)
        {
            // A '*' becomes '%', as in GetEmployeeListByStringSearch.
            keyword = keyword.Replace("*", "%");

            // Collects the employees linked to users whose Login contains the keyword, so a login
            // can also find an employee.
            DetachedCriteria d = DetachedCriteria.For(typeof(Gen_User))
                .SetProjection(NHibernate.Criterion.Projections.Property("Employee"))
                .Add(Restrictions.Like("Login", keyword, MatchMode.Anywhere));

            // Any of the four matches is enough, but the employee must have Status 'A'. Results
            // are ordered by surname, then code, then name.
            return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add((Restrictions.Like("Code", keyword, MatchMode.Anywhere) || Restrictions.Like("Surname", keyword, MatchMode.Anywhere) || Restrictions.Like("Name", keyword, MatchMode.Anywhere) || Subqueries.PropertyIn("ID", d)) && Restrictions.Eq("Status", 'A'))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Code"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>();
        }


        /// <summary>
        /// Return the first employee matching the keyword among the responsible's collaborators ("surname, name" narrows by name), or null if none matches
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public Orh_Emp_Employee GetEmployeeByKeywordByResponsible(string keyword, int employeeID)
        {
            // Same "surname, name" parsing as GetEmployeeByKeyword, but the candidates are limited
            // to the collaborators of employeeID.
            String[] vKeywords = keyword.Split(new char[] { ',' });
            // Narrows the keyword matches to the collaborators of the given employee.
            IList<Orh_Emp_Employee> empList = GetEmployeeListByKeywordByResponsible(vKeywords[0].Trim(), employeeID);
            if (empList.Count > 0)
            {
                // As in GetEmployeeByKeyword, a blank second part after trimming returns the first
                // candidate.
                if (vKeywords.Length > 1 && !String.IsNullOrEmpty(vKeywords[1]))
                {
                    foreach (Orh_Emp_Employee emp in empList)
                    {
                        if (emp.Name.ToLower().Contains(vKeywords[1].Trim().ToLower()))
                            return emp;
                    }
                }
                else
                    return empList[0];
            }
            return null;
        }


        public IList<Orh_Emp_Employee> GetEmployeeListByKeywordByResponsible(string keyword, int employeeID)
        {
            // Starts from the active keyword matches and then removes everyone who is not in the
            // employee's descendant list.
            IList<Orh_Emp_Employee> empList = GetEmployeeListByKeyword(keyword);
            // Passes "%%" as the procedure's keyword, with seeOnlyCollaborators false. The first
            // column of each row is read as an employee ID.
            DataTable onlyCollaborators = ListByEmployeeDescendantByStringSearch(employeeID, "%%", false);
            // The loop walks backwards so that RemoveAt does not shift the entries not yet
            // visited.
            for (int i = empList.Count - 1; i >= 0; i--)
            {
                bool isCollaborator = false;
                foreach (DataRow row in onlyCollaborators.Rows)
                {
                    // Each candidate is compared with every row; the inner loop goes on after a
                    // match. The first column is parsed with Convert.ToInt32 from its string form.
                    if (Convert.ToInt32(row[0].ToString()) == empList[i].ID)
                        isCollaborator = true;
                }
                if (!isCollaborator)
                    empList.RemoveAt(i);
            }

            return empList;
        }


        /// <summary>
        /// Return the first employee matching the keyword among the project's collaborators ("surname, name" narrows by name), or null if none matches
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public Orh_Emp_Employee GetEmployeeByKeywordByProject(string keyword, int itemID)
        {
            // Same parsing as the other keyword lookups, but the candidates are limited to the
            // people assigned to the project.
            String[] vKeywords = keyword.Split(new char[] { ',' });
            // Narrows the keyword matches to the employees assigned to the project's descendant
            // tasks.
            IList<Orh_Emp_Employee> empList = GetEmployeeListByKeywordByProject(vKeywords[0].Trim(), itemID);
            if (empList.Count > 0)
            {
                // As above, a blank trimmed second part returns the first candidate.
                if (vKeywords.Length > 1 && !String.IsNullOrEmpty(vKeywords[1]))
                {
                    foreach (Orh_Emp_Employee emp in empList)
                    {
                        if (emp.Name.ToLower().Contains(vKeywords[1].Trim().ToLower()))
                            return emp;
                    }
                }
                else
                    return empList[0];
            }
            return null;
        }


        public IList<Orh_Emp_Employee> GetEmployeeListByKeywordByProject(string keyword, int itemID)
        {
            // Same backward filtering as the responsible variant, but membership comes from the
            // action-plan assignments under itemID.
            IList<Orh_Emp_Employee> empList = GetEmployeeListByKeyword(keyword);
            // The assignments are loaded once and reused for every candidate.
            List<R_ActionPlanItem_Employee> onlyCollaborators = new R_ActionPlanItem_EmployeeDao().ListByProjectAllTaskDescendant(itemID);
            for (int i = empList.Count - 1; i >= 0; i--)
            {
                bool isCollaborator = false;
                foreach (R_ActionPlanItem_Employee actionPlanAssigned in onlyCollaborators)
                {
                    // An employee appearing in several assignments still counts once; the flag
                    // only records that a match exists.
                    if (actionPlanAssigned.EmployeeID == empList[i].ID)
                        isCollaborator = true;
                }
                if (!isCollaborator)
                    empList.RemoveAt(i);
            }

            return empList;
        }


        public int CountActiveEmployees()
        {
            // Count of active employees. The nullable cast lets a null UniqueResult become 0
            // below.
            int? count = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .SetProjection(NHibernate.Criterion.Projections.Count("ID"))
                .Add(Restrictions.Eq("Status", 'A'))
                .UniqueResult();
            if (count == null)
                return 0;
            else
                return count.Value;
        }

        public int CountPotentialEmployees()
        {
            // Same as CountActiveEmployees, but for Status 'P'.
            int? count = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .SetProjection(NHibernate.Criterion.Projections.Count("ID"))
                .Add(Restrictions.Eq("Status", 'P'))
                .UniqueResult();
            if (count == null)
                return 0;
            else
                return count.Value;
        }


        public List<Orh_Emp_Employee> SearchEmployees(string strToSearch, char status)
        {
            // Unlike the other searches, '*' is not translated here. Only surname and name are
            // matched, anywhere in the text.
            List<Orh_Emp_Employee> empList = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Restrictions.Eq("Status", status)
                && (Restrictions.Like("Surname", strToSearch, MatchMode.Anywhere) || Restrictions.Like("Name", strToSearch, MatchMode.Anywhere)))
                .AddOrder(Order.Asc("Surname"))
                .AddOrder(Order.Asc("Name"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;

            // Swaps a null from the "as" cast for an empty list, so callers never receive null.
            if (empList == null)
                return (new List<Orh_Emp_Employee>());
            else
                return empList;
        }


        public List<Orh_Emp_Employee> SearchEmployeesProjectsSYREREN(string strToSearch, char status)
        {
            List<Orh_Emp_Employee> empList;
            // 'Z' is not a stored status. It selects both 'H' and 'Y', while any other character
            // is matched literally.
            if (status == 'Z')
            {
                empList = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                    .Add((Restrictions.Eq("Status", 'H') || Restrictions.Eq("Status", 'Y'))
                    && (Restrictions.Like("Surname", strToSearch, MatchMode.Anywhere) || Restrictions.Like("Name", strToSearch, MatchMode.Anywhere)))
                    .AddOrder(Order.Asc("Surname"))
                    .AddOrder(Order.Asc("Name"))
                    .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;

            }
            else
            {
                empList = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                    .Add(Restrictions.Eq("Status", status)
                    && (Restrictions.Like("Surname", strToSearch, MatchMode.Anywhere) || Restrictions.Like("Name", strToSearch, MatchMode.Anywhere)))
                    .AddOrder(Order.Asc("Surname"))
                    .AddOrder(Order.Asc("Name"))
                    .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;
            }

            // Same null-to-empty fallback as SearchEmployees.
            if (empList == null)
                return (new List<Orh_Emp_Employee>());
            else
                return empList;
        }


        public List<string> GetEmployeeCompletionListByKeyword(string cadsearch, int maxResults)
        {
            // The text is wrapped for a contains-style match, so "ana" becomes "%ana%". The
            // procedure caps the rows at maxResults.
            cadsearch = "%" + cadsearch + "%";
            // There is no catch here, so a SqlException reaches the caller, unlike the sibling
            // stored-procedure methods.
            DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employee_ListByKeyword", cadsearch, maxResults);
            List<string> empListStrings = new List<string>();
            foreach (DataRow fila in ds.Tables[0].Rows)
            {
                // Only the first column of each row becomes the suggestion text.
                empListStrings.Add(fila[0].ToString());
            }

            return empListStrings;
        }

        public List<Orh_Emp_Employee> ListEmployeesByNameBySurname(string name, string surname)
        {
            // Each dictionary entry becomes a property/value condition for the inherited
            // ListByProperties.
            Dictionary<string, object> propertyValues = new Dictionary<string, object>();
            propertyValues.Add("Surname", surname);
            propertyValues.Add("Name", name);

            // The call runs on a fresh DAO instance; null from it becomes an empty list below.
            List<Orh_Emp_Employee> empList = new Orh_Emp_EmployeeDao().ListByProperties(propertyValues);

            if (empList == null)
                return (new List<Orh_Emp_Employee>());
            else
                return empList;
        }


        public bool UpdateEmployeesStatus(string sCodes)
        {
            try
            {
                // All codes go to the procedure as one string, and any parsing of that string
                // happens inside the procedure.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Employee_UpdateStatusSYREREN2Integra", sCodes);
                Log.Write("DEBUG: Orh_Emp_EmployeeDao.UpdateEmployeesStatus ", Log.DEBUG);
            }
            catch (SqlException e)
            {
                // A SqlException is reported by mail instead of the log, and the caller gets
                // false. Other exceptions are not caught.
                MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Orders employees by the numeric value of the code suffix after a fixed prefix, largest
        /// first. GetNextUpperCode needs this because a descending string sort puts "E9" before
        /// "E12".
        /// </summary>
        private class CodeComparer : IComparer<Orh_Emp_Employee>
        {
            /// <summary>
            /// The prefix whose length is cut off each code before parsing.
            /// </summary>
            private string StartString = "";

            public CodeComparer(string StartStr)
            {
                StartString = StartStr;
            }

            /// <summary>
            /// Codes reaching this comparer come from a prefix LIKE query, so each is at least as
            /// long as the prefix.
            /// </summary>
            public int Compare(Orh_Emp_Employee x, Orh_Emp_Employee y)
            {
                string xCode = x.Code;
                string yCode = y.Code;

                int xCodeNum = 0, yCodeNum = 0;
                // A suffix that does not parse leaves 0, so non-numeric codes sort last among the
                // numeric ones. With prefix "E", "E12" gives 12 and "E9" gives 9.
                int.TryParse(xCode.Substring(this.StartString.Length), out xCodeNum);
                int.TryParse(yCode.Substring(this.StartString.Length), out yCodeNum);

                // The comparison is reversed (y against x) to give a descending order, so index 0
                // holds the largest number.
                return yCodeNum.CompareTo(xCodeNum);
            }
        }


        public string GetNextUpperCode()
        {
            // With an empty prefix, every code is a candidate.
            return GetNextUpperCode("");
        }


        public string GetNextUpperCode(string startsWith)
        {
            string maxCode = "";
            // Loads every employee whose code starts with the prefix. The database order is then
            // replaced by the numeric sort below.
            List<Orh_Emp_Employee> listEmployees = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))
                .Add(Restrictions.Like("Code", startsWith, MatchMode.Start))
                .AddOrder(Order.Desc("Code"))
                .List<Orh_Emp_Employee>() as List<Orh_Emp_Employee>;
            if (listEmployees.Count > 0)
            {
                // After sorting, index 0 holds the largest numeric suffix. Equal numbers may come
                // in any order, because List.Sort is not stable.
                IComparer<Orh_Emp_Employee> comparer = new Orh_Emp_EmployeeDao.CodeComparer(startsWith);
                listEmployees.Sort(comparer);
                maxCode = listEmployees[0].Code;
            }

            // With no candidates, the sequence starts at "001". For example, the prefix "AB" gives
            // "AB001".
            if (String.IsNullOrEmpty(maxCode))
                maxCode = startsWith + "001";
            else if (StringUtil.isInteger(maxCode.Substring(startsWith.Length)))
            {
                // Adds one to the digit suffix with a manual carry so that leading zeros and width
                // are kept. printOne holds the pending carry.
                char[] maxCodeArray = maxCode.Substring(startsWith.Length).ToCharArray();
                bool printOne = false;
                // The last digit is increased first. A 9 becomes 0 and sets the carry.
                int target = Convert.ToInt32(maxCodeArray[maxCodeArray.Length - 1].ToString());
                if (target == 9)
                {
                    target = 0;
                    printOne = true;
                }
                else
                    target = target + 1;
                maxCodeArray[maxCodeArray.Length - 1] = Convert.ToChar(target.ToString());
                maxCode = maxCodeArray[maxCodeArray.Length - 1].ToString();
                // The loop walks from right to left. While a carry is pending, each digit is
                // increased; a 9 passes the carry on, and any other digit absorbs it. Every digit
                // is prepended to the result. For example, "E0419" goes 9 to 0 with carry, then 1
                // to 2, giving "E0420".
                for (int i = maxCodeArray.Length - 2; i >= 0; i--)
                {
                    if (printOne)
                    {
                        target = Convert.ToInt32(maxCodeArray[i].ToString());
                        if (target == 9)
                        {
                            target = 0;
                            printOne = true;
                        }
                        else
                        {
                            target = target + 1;
                            printOne = false;
                        }
                        maxCodeArray[i] = Convert.ToChar(target.ToString());
                    }
                    maxCode = maxCodeArray[i].ToString() + maxCode;
                }
                // A carry still pending after the first digit adds a leading 1, so "999" becomes
                // "1000".
                maxCode = startsWith + (printOne ? "1" : "") + maxCode;
            }
            else if (maxCode.Substring(maxCode.Length - 1) != "9" && StringUtil.isInteger(maxCode.Substring(maxCode.Length - 1)))
            {
                // The last character is one digit from 0 to 8 here, so the result is also a single
                // digit.
                int i = Convert.ToInt32(maxCode.Substring(maxCode.Length - 1));
                i++;
                maxCode = maxCode.Substring(0, maxCode.Length - 1) + i.ToString();
            }
            else
                maxCode += "1";

            return maxCode;
        }


        public DataTable GetEmployessRelationatedWithProjectToSendMail(int centerID, int projecID, int typeList)
        {
            try
            {
                // Passes the center, project and list type, in that order, as positional procedure
                // arguments, and returns the first table or null on a SqlException.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Orh_Emp_Employee_ListUserDirector_UserOffice_UserDean_Collaborators", centerID, projecID, typeList);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_Employee.GetEmployessRelationatedWithProjectToSendMail ", Log.DEBUG);
                    return ds.Tables[0];
                }
            }
            catch (SqlException e)
            {
                Log.Write("Orh_Emp_EmployeeDao.GetEmployessRelationatedWithProjectToSendMail" + e.ToString(), Log.ERROR);
            }
            return null;
        }


        /// <summary>
        /// Returns all the employees that are dependents of the employee (who is permitted to see)
        ///and their CardID, ViewComla, Surname1, Job description, photo
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="keyword"></param>
        /// <param name="seeOnlyCollaborators"></param>
        /// <returns></returns>
        public DataTable ListByEmployeeDescendantByStringSearch(int employeeID, string keyword, bool seeOnlyCollaborators)
        {
            try
            {
                // The keyword and seeOnlyCollaborators go straight to the procedure.
                // GetEmployeeListByKeywordByResponsible relies on this method's first column being
                // the employee ID.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employee_ListByEmployeeDescendantByStringSearch", employeeID, keyword, seeOnlyCollaborators);
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeDao.ListByEmployeeDescendantByStringSearch employeeID=" + employeeID, Log.DEBUG);
                    return ds.Tables[0];
                }
            }
            catch (SqlException e)
            {
                Log.Write("Orh_Emp_EmployeeDao.ListByEmployeeDescendantByStringSearch employeeID=" + employeeID + " " + e.ToString(), Log.ERROR);
            }
            return null;
        }


        public DataTable ListBySurnameLetter(string surnameFirstLetter, char empStatus)
        {
            try
            {
                // Passes the surname letter, the status and a third fixed string as positional
                // arguments, and returns the first table or null on a SqlException.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Employee_ListBySurnameLetter", surnameFirstLetter, empStatus, "SURNAME_LETTER_KEY_PLACEHOLDER");
                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Emp_EmployeeDao.ListBySurnameLetter ", Log.DEBUG);
                    return ds.Tables[0];
                }
            }
            catch (SqlException e)
            {
                Log.Write("Orh_Emp_EmployeeDao.ListBySurnameLetter " + e.ToString(), Log.ERROR);
            }
            return null;

        }


        public List<string> GetEmpCodes()
        {
            // Projects only the Code column for every employee, with no filter and no ordering;
            // the list is returned through an "as" cast.
            return new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_Employee))

                .SetProjection(NHibernate.Criterion.Projections.Property("Code"))
                .List<string>() as List<string>;
        }
    }
}

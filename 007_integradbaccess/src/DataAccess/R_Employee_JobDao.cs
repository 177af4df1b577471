/*
 * Reads and updates employee-to-job assignment rows in two ways. One is NHibernate criteria and a
 * named query over the mapped R_Employee_Job entity; the other is stored procedures run through
 * SqlHelper against the connection string in the "conn" app setting. Entity queries take their
 * session from a new BurrowFramework on each call, so the class keeps no state between calls. Most
 * active-assignment queries share one filter: type "EO", no EndDate and a consolidated flag of
 * false. Stored-procedure methods catch only SqlException, report it and return null or false, so
 * callers must treat null and false as failure.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using IntegraDBAccess.Util;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
#endregion

namespace integradbaccess.DataAccess
{
    public class R_Employee_JobDao : GenericDao<R_Employee_Job, R_Employee_Job.DomainObjectID>, IR_Employee_JobDao
    {

        /// <summary>
        /// Returns the employee's open "EO" assignments, newest BeginDate first, with no
        /// consolidated filter, so both draft and consolidated rows arrive. Each consolidated row
        /// that has a draft twin with the same JobID, EmpID and BeginDate is then dropped, leaving
        /// the draft in its place. Example: rows [D1 draft, C1 consolidated twin of D1, C2] end as
        /// [D1, C2].
        /// </summary>
        public IList<R_Employee_Job> GetR_Employee_JobListByEmployeeActiveConsolidatedOrNotConsolidated(Orh_Emp_Employee employee)
        {
            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            AbstractCriterion con = Restrictions.Eq("Employee", employee);
            con = con && Restrictions.Eq("ID.Type", "EO");
            con = con && Restrictions.IsNull("EndDate");

            criteria.Add(con);

            // Descending order puts the most recent assignment first; the removal pass below keeps
            // this order, since it only takes rows out.
            criteria.AddOrder(Order.Desc("ID.BeginDate"));
            criteria.AddOrder(Order.Desc("EndDate"));


            // This list is the one trimmed in place and returned, so the indexes recorded below
            // refer to it.
            IList<R_Employee_Job> result = criteria.List<R_Employee_Job>();
            // The outer loop walks a copy, and all removal waits until both loops finish, so no
            // loop walks a list that is shrinking.
            IList<R_Employee_Job> resultCopia = new List<R_Employee_Job>();
            foreach (R_Employee_Job job in result)
            {
                resultCopia.Add(job);
            }

            // Holds boxed int indexes into result of the consolidated rows to drop.
            ArrayList posBorrar = new ArrayList();
            posBorrar.Clear();
            foreach (R_Employee_Job job1 in resultCopia)
            {
                // Only draft rows start a search; a consolidated row is removed only when some
                // draft row matches it on JobID, EmpID and BeginDate.
                if (job1.IsNotConsolidated == true)
                {
                    foreach (R_Employee_Job job2 in result)
                    {
                        // The twin must be consolidated, so a draft row never removes itself or
                        // another draft.
                        if (job2.JobID == job1.JobID && job2.EmpID == job1.EmpID && job2.BeginDate == job1.BeginDate && job2.IsNotConsolidated == false)
                        {
                            // IndexOf gives the first equal element. If two draft rows point at
                            // the same consolidated row, its index is recorded only once.
                            int pos = result.IndexOf(job2);
                            if (!posBorrar.Contains(pos))
                                posBorrar.Add(pos);
                        }
                    }
                }
            }
            // Sorting and then reversing gives descending indexes, so each RemoveAt hits a
            // position that earlier removals have not shifted. Example: in a four-row list,
            // indexes [1, 3] removed as 3 then 1 take the right rows; removing 1 first would move
            // the old row 3 to position 2, and RemoveAt(3) would run past the end.
            posBorrar.Sort();
            posBorrar.Reverse();
            foreach (int pos in posBorrar)
            {
                result.RemoveAt(pos);
            }
            return result;
        }


        /// <summary>
        /// Carga todos los R_Employee_Job cuyo parametro de entrada como empleado coincida con el que se pasa como referencia
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="isNotConsolidated"></param>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListByEmployee(int employeeID, bool isNotConsolidated)
        {
            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            // With false, rows whose flag is null count as consolidated alongside false; with
            // true, only rows flagged true are returned.
            if (isNotConsolidated == false)
                criteria.Add((Restrictions.Eq("ID.IsNotConsolidated", false) || Restrictions.IsNull("ID.IsNotConsolidated")));
            else
                criteria.Add(Restrictions.Eq("ID.IsNotConsolidated", true));

            // The employee is given as a new instance built from employeeID, and the association
            // is compared by its key.
            criteria.Add(Restrictions.Eq("Employee", new Orh_Emp_Employee(employeeID)));
            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }

        /// <summary>
        /// Carga todos los R_Employee_Job cuyo parametro que contega a empleados 
        /// activos y en un puesto igual al pasado por parámetro o hijo de éste
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListByActiveJobByCurrentEmployees(int jobID)
        {
            IDictionary<string, FetchMode> fetchMap = new Dictionary<string, FetchMode>();
            fetchMap.Add("ID", FetchMode.Eager);

            // The job is loaded first because it serves both as the direct match and as the Parent
            // value the subquery looks for.
            Orh_Job_Job job = new Orh_Job_JobDao().Load(jobID);

            // The subquery selects the IDs of jobs whose Parent is this job, so only direct
            // children qualify; grandchildren and deeper descendants are left out.
            DetachedCriteria dc = DetachedCriteria.For(typeof(Orh_Job_Job)).
                SetProjection(Projections.Property("ID")).
                Add(Restrictions.Eq("Parent", job));

            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            // Keeps rows on the job itself or one of its children that are active "EO"
            // assignments: no EndDate and a consolidated flag of false. A null flag does not match
            // here.
            criteria.Add((Restrictions.Eq("Job", job) || Subqueries.PropertyIn("Job", dc))
                && Restrictions.Eq("ID.Type", "EO") && Restrictions.IsNull("EndDate")
                && Restrictions.Eq("ID.IsNotConsolidated", false));

            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }

        /// <summary>
        /// Carga todos los R_Employee_Job cuyo parametro que contega a empleados 
        /// activos y en un puesto de nivel jerárquico superior de la organización
        /// </summary>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListActiveJobsByRootNode()
        {
            IDictionary<string, FetchMode> fetchMap = new Dictionary<string, FetchMode>();
            fetchMap.Add("ID", FetchMode.Eager);

            // Jobs with no Parent are the top of the hierarchy, so the result is every active
            // consolidated "EO" assignment held on such a job.
            DetachedCriteria dc = DetachedCriteria.For(typeof(Orh_Job_Job)).
                SetProjection(Projections.Property("ID")).
                Add(Restrictions.IsNull("Parent"));

            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            criteria.Add((Subqueries.PropertyIn("Job", dc))
                && Restrictions.Eq("ID.Type", "EO") && Restrictions.IsNull("EndDate")
                && Restrictions.Eq("ID.IsNotConsolidated", false));

            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }

        /// <summary>
        /// Carga todos los R_Employee_Job cuyo parametro que contega a empleados 
        /// activos y genéricos al personal de un puesto igual al pasado por parámetro o hijo de éste
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListByGenericJobByCurrentEmployees(int jobID)
        {
            IDictionary<string, FetchMode> fetchMap = new Dictionary<string, FetchMode>();
            fetchMap.Add("ID", FetchMode.Eager);

            Orh_Job_Job job = new Orh_Job_JobDao().Load(jobID);

            // Here the link is GenericJob rather than Parent: the job itself and every job whose
            // GenericJob is this job supply the assignments.
            DetachedCriteria dc = DetachedCriteria.For(typeof(Orh_Job_Job)).
                SetProjection(Projections.Property("ID")).
                Add(Restrictions.Eq("GenericJob", job));

            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            criteria.Add((Restrictions.Eq("Job", job) || Subqueries.PropertyIn("Job", dc))
                && Restrictions.Eq("ID.Type", "EO") && Restrictions.IsNull("EndDate")
                && Restrictions.Eq("ID.IsNotConsolidated", false));

            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }

        /// <summary>
        /// Devuelve una lista vacía
        /// </summary>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListGenericJobsByRootNode()
        {
            // Runs no query and returns a new empty list, never null.
            return new List<R_Employee_Job>();
        }

        /// <summary>
        /// Carga todos los R_Employee_Job COMPLETOS
        /// </summary>
        /// <param name="isNotConsolidated"></param>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListAllEagerFetch(bool isNotConsolidated)
        {
            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            // Eager fetch loads each row's Employee and Job together with the row, so reading them
            // later needs no extra query per row.
            criteria.SetFetchMode("Employee", FetchMode.Eager);
            criteria.SetFetchMode("Job", FetchMode.Eager);
            // The flag is matched exactly, so rows with a null flag are returned for neither
            // value, unlike ListByEmployee.
            criteria.Add(Restrictions.Eq("ID.IsNotConsolidated", isNotConsolidated));

            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }

        /// <summary>
        /// Lista los puestos activos y consolidados del empleado pasado
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns>Lista de R_Employee_Job</returns>
        public List<R_Employee_Job> ListActiveJobsByEmployee(int employeeID)
        {
            BurrowFramework bf = new BurrowFramework();
            ICriteria criteria = bf.GetSession().CreateCriteria(typeof(R_Employee_Job));
            criteria.SetFetchMode("ID.EmpID", FetchMode.Eager);
            criteria.SetFetchMode("ID.JobID", FetchMode.Eager);

            // Filters on the key's EmpID integer directly instead of on an employee entity.
            // Otherwise it uses the same active filter: "EO", no EndDate and consolidated false.
            criteria.Add((Restrictions.Eq("ID.EmpID", employeeID) && Restrictions.Eq("ID.Type", "EO")
                && Restrictions.IsNull("EndDate") && Restrictions.Eq("ID.IsNotConsolidated", false)));

            return criteria.List<R_Employee_Job>() as List<R_Employee_Job>;
        }
        /// <summary>
        /// obtiene los resultados de una query similar a la del método de arriba pero
        /// en este caso proporcionando los resultados dentro de un datatable
        /// en lugar de directamente un listado de jobemployee.
        /// </summary>
        /// <param name="isNotConsolidated"></param>
        /// <param name="surnameFirstLetter"></param>
        /// <param name="empStatus"></param>
        /// <returns></returns>
        public System.Data.DataTable ListBySurnameLetter(bool isNotConsolidated, string surnameFirstLetter, char empStatus)
        {
            try
            {
                // SqlHelper hands the arguments to the stored procedure's parameters by position,
                // so their order must match the procedure's parameter list.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                    "I_R_Employee_Job_ListBySurnameLetter", isNotConsolidated, surnameFirstLetter, empStatus, "SESSION_KEY_PLACEHOLDER");
                // Only the first result table is returned; any further tables the procedure
                // produces are ignored.
                if (ds.Tables[0] != null)
                {
                    Log.Write("R_Employee_JobDao.ListBySurnameLetter ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught. A database error is logged and turned into null,
                // while other exceptions reach the caller.
                Log.Write("R_Employee_JobDao.ListBySurnameLetter " + ex.ToString(), Log.WARN);
                return null;
            }
        }






        public IList<object[]> getJobHistoryNEO(int employeeID, bool isNotConsolidated)
        {
            string strAppendToLog;
            try
            {
                BurrowFramework bf = new BurrowFramework();
                ISession sess = bf.GetSession();
                // The query text comes from the named query "getJobHistoryNEO" in the NHibernate
                // mappings, bound to empID and isNotConsolidated. Each result row is an object
                // array of the projected columns.
                IQuery query = sess.GetNamedQuery("getJobHistoryNEO");
                query.SetInt32("empID", employeeID);
                query.SetBoolean("isNotConsolidated", isNotConsolidated);

                return query.List<object[]>();
            }
            catch (System.Exception ex)
            {
                // Unlike the stored-procedure methods, any exception is caught here. It is logged
                // with both inputs before the method returns null.
                strAppendToLog = "R_Employee_JobDao.getJobHistoryNEO empID=" + employeeID + " isNotConsolidated=" + isNotConsolidated.ToString() + " " + ex.ToString();
                Log.Write(strAppendToLog, Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Carga el número de colaboradores de todos los descendientes de un puesto raiz especificado
        /// </summary>
        /// <param name="rootJobID"></param>
        /// <param name="jobStatus"></param>
        /// <returns></returns>
        public System.Data.DataTable GetNumCollaboratorsAllDescendants(int rootJobID, char jobStatus)
        {
            try
            {
                // Passes the root job and a one-character status, and returns the first table the
                // procedure produces; the counting across descendants happens inside the
                // procedure.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                    "I_R_Employee_Job_GetNumCollaboratorsAllDescendants", rootJobID, jobStatus);
                if (ds.Tables[0] != null)
                {
                    Log.Write("R_Employee_JobDao.GetNumCollaboratorsAllDescendants ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write("R_Employee_JobDao.GetNumCollaboratorsAllDescendants rootJobID=" + rootJobID + " " + ex.ToString(), Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Carga los empleados y puestos, devuelve los empleados que tengan foto que cumplan los criterios de búsqueda de nombre y apellido
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="strEmpName"></param>
        /// <param name="strEmpSurname"></param>
        /// <returns></returns>
        public System.Data.DataTable GetEmpsAndJobsWithPhotosFiltered(int jobID, string strEmpName, string strEmpSurname)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"],
                    "R_EmployeeJob_GetEmpsAndJobsWithPhotosFiltered", jobID, strEmpName, strEmpSurname);
                if (ds.Tables[0] != null)
                {
                    // Name and surname filters reach the procedure unchanged. The inputs are
                    // logged on success as well as on failure.
                    Log.Write(string.Format("R_Employee_JobDao.R_EmployeeJob_GetEmpsAndJobsWithPhotosFiltered jobID={0}, strEmpName={1}, strEmpSurname={2}", jobID, strEmpName, strEmpSurname), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.R_EmployeeJob_GetEmpsAndJobsWithPhotosFiltered jobID={0}, strEmpName={1}, strEmpSurname={2} {3}", jobID, strEmpName, strEmpSurname, ex.ToString()), Log.WARN);
                return null;
            }
        }

        public System.Data.DataTable ListEmployeeJobsAndJobColorsByWorkCenter(int workCenterID)
        {
            try
            {
                // Returns the first table from the work-center procedure, or null on a database
                // error.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenter", workCenterID);
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobColorsByWorkCenter workCenterID: " + workCenterID.ToString()), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobsAndJobColorsByWorkCenter workCenterID: " + workCenterID.ToString(), ex.ToString()), Log.WARN);
                return null;
            }
        }

        public System.Data.DataTable ListEmployeeJobsAndColorsByWorkCenterByDate(int workCenterID, DateTime begin, DateTime end)
        {
            try
            {
                // The begin and end dates go to the procedure as given; the procedure decides how
                // they bound the range.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_ListEmployeesAndJobColorsByWorkCenterByDates", workCenterID, begin, end);
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobsAndColorsByWorkCenterByDate workCenterID: " + workCenterID.ToString()), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobsAndColorsByWorkCenterByDate workCenterID: " + workCenterID.ToString(), ex.ToString()), Log.WARN);
                return null;
            }
        }

        public System.Data.DataTable ListAllEmployeeJobsAndColorsByDates(DateTime begin, DateTime end)
        {
            try
            {
                // Same pattern without a work center: the first table for all employees between
                // begin and end, or null.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_ListAllEmployeeJobsAndColorsByDates", begin, end);
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("R_Employee_JobDao.ListAllEmployeeJobsAndColorsByDates"), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.ListAllEmployeeJobsAndColorsByDates ", ex.ToString()), Log.WARN);
                return null;
            }
        }

        public System.Data.DataTable ListEmployeeJobsAndColorsByDatesByEmpList(DateTime begin, DateTime end, string empList)
        {
            try
            {
                // empList is a single string handed to the procedure as is.
                DataSet ds = SqlHelper.ExecuteDataset(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_ListEmployeesAndJobColorsByDates", begin, end, empList);
                if (ds.Tables[0] != null)
                {
                    Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobsAndColorsByDates "), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.ListEmployeeJobsAndColorsByDates", ex.ToString()), Log.WARN);
                return null;
            }
        }

        /// <summary>
        /// Asigna a todos los empleados con puestos pasados por parámetro y añade las competencias determinadas
        /// </summary>
        /// <param name="empIDS">IDs de los empleados a los que se les va a asignar el puesto</param>
        /// <param name="jobID">ID del puesto</param>
        /// <param name="jobType">Tipo del puesto: OW: Observation, EO: Employee real, AO: Analitical Observation, RO: Recepient Observation</param>
        /// <param name="beginDate">Fecha de principio de asignación del puesto a los empleados</param>
        /// <param name="isNotConsolidated">Asignación de puestos a las estructuras consolidadas o no consolidadas </param>
        /// <returns>Logico Ok</returns>
        public Boolean AssignEmployeesAndAddCompetences(string empIDS, int jobID, string jobType, DateTime beginDate, Boolean isNotConsolidated, int addCompulsoryComps)
        {
            try
            {
                // Runs the assignment procedure without reading any results. True means only that
                // no SqlException was raised, not that any row changed.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"],
                  "I_R_Employee_Job_AssignEmployeesAndAddCompetences", empIDS, jobID, jobType, beginDate, isNotConsolidated, addCompulsoryComps);

                return true;
            }
            catch (SqlException ex)
            {
                // The log line records every input, with beginDate in the short-date form of the
                // current culture.
                Log.Write(string.Format("R_Employee_JobDao.AssignEmployeesAndAddCompetences empsIDs={0} jobID={1} jobType={2} beginDate={3} isNotConsolidated={4} addCompulsoryComps={5}  {6}",
                    empIDS, jobID, jobType, beginDate.ToShortDateString(), isNotConsolidated, addCompulsoryComps, ex.ToString()), Log.WARN);
                return false;
            }
        }

        public Boolean AssignJobCompetencesToEmployees(int jobID, string jobType, Boolean isNotConsolidated, string compIDS)
        {
            try
            {
                // compIDS is passed as one string; true means the procedure ran without a
                // SqlException.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_AssignJobCompetencesToEmployees",
                                jobID, jobType, isNotConsolidated, compIDS);
                return true;
            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("R_Employee_JobDao.AssignJobCompetencesToEmployees jobID={0} jobType={1} isNotConsolidated={2} compIDS={3}  {4}",
                    jobID, jobType, isNotConsolidated, compIDS, ex.ToString()), Log.WARN);
                return false;
            }
        }

        public Boolean FinishEmployeeJobIntegration()
        {
            try
            {
                // Takes no arguments and returns true once the procedure completes.
                SqlHelper.ExecuteNonQuery(System.Configuration.ConfigurationManager.AppSettings["conn"], "I_R_Employee_Job_FinishSYRERENIntegration");
                Log.Write("DEBUG: R_Employee_JobDao.FinishEmployeeJobIntegration ", Log.DEBUG);
                return true;
            }
            catch (SqlException ex)
            {
                // Unlike the other methods, a database error here is not written to the log. Only
                // the exception message is mailed through MailSend, then the method returns false.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);

                return false;
            }
        }
    }

}

/*
 * Reads job-competence links in two ways. NHibernate criteria and a named query on the Burrow
 * session return R_Job_Competence entities or object arrays. SqlHelper calls to stored procedures,
 * using the connection string under the "conn" app setting, return the first DataTable of the
 * result. The stored-procedure and named-query methods log and return null on failure, whereas the
 * criteria methods let exceptions reach the caller. Three methods limit results to an employee's
 * current jobs with the same subquery: R_Employee_Job rows of type "EO" with no EndDate and
 * IsNotConsolidated false, projected to the job ID. The class has no fields and takes a session
 * from a new BurrowFramework on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate.Criterion;
using System.Data.SqlClient;
using NHibernate.Burrow;
using NHibernate;
using System.Web;
using NHibernate.Collection;

namespace integradbaccess.DataAccess {
    /// <summary>
    /// The GenericDao key is the composite R_Job_Competence.DomainObjectID, not an int.
    /// </summary>
    public class R_Job_CompetenceDao : integradbaccess.Core.GenericDao<R_Job_Competence, R_Job_Competence.DomainObjectID>, IR_Job_CompetenceDao {

        public List<R_Job_Competence> ListByJob(int jobID) {
            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_Competence));
            // Filters on the job part of the composite key; the Orh_Job_Job built here carries
            // only jobID, and that is the value the comparison uses.
            criteria.Add(Expression.Eq("ID.Job", new Orh_Job_Job(jobID)));
            return criteria.List<R_Job_Competence>() as List<R_Job_Competence>;
        }

        public DataTable ListCompetencesByJob(int jobID)
        {
            try
            {
                // jobID is the procedure's only argument, and SqlHelper matches values to
                // procedure parameters by position; only SqlException is caught below, so any
                // other failure reaches the caller.
                DataSet rowReturned = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_Job_Competence_ListCompetencesByJob", jobID);

                if (rowReturned.Tables[0] != null)
                {
                    Log.Write("R_Job_CompetenceDao.ListCompetencesByJob ", Log.DEBUG);
                    return rowReturned.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                // Logs the full exception text and returns null, so a caller gets the same null
                // for a database error as for a missing table.
                Log.Write("R_Job_CompetenceDao.ListCompetencesByJob " + e.ToString() , Log.ERROR);
                return null;
            }
        }

        public IList<object[]> getCompetencesAndGroupsByJob(int jobID)
        {
            try
            {
                // The named query getCompetencesAndGroupsByJob must be registered in the
                // NHibernate mappings with a jobID parameter; each row comes back as an object
                // array whose columns follow that query's select list.
                IQuery namedQuery = new BurrowFramework().GetSession().GetNamedQuery("getCompetencesAndGroupsByJob");
                namedQuery.SetInt32("jobID", jobID);
                return namedQuery.List<object[]>();
            }
            catch (Exception e)
            {
                // Unlike the stored-procedure methods, this catch takes every exception type,
                // including an unknown query name, and returns null after logging the jobID.
                string message = "R_Job_CompetenceDao.getCompetencesAndGroupsByJob jobID=" + jobID + "  " +  e.ToString();
                Log.Write(message, Log.ERROR);
                return null;
            }
        }

        public DataTable getCompulsoryCompetencesByJob(int jobID)
        {
            try
            {
                // Same pattern as ListCompetencesByJob, calling
                // I_R_Job_Competence_ListByJobByIsCompulsoryModified with jobID as its only
                // argument.
                DataSet rowReturned = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_Job_Competence_ListByJobByIsCompulsoryModified", jobID);

                if (rowReturned.Tables[0] != null)
                {
                    Log.Write("R_Job_CompetenceDao.getCompulsoryCompetencesByJob ", Log.DEBUG);
                    return rowReturned.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("R_Job_CompetenceDao.getCompulsoryCompetencesByJob " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        public DataTable GetCompetencesAndJobsByEmployee(int empID) {
            try {
                // The single argument here is an employee ID rather than a job ID.
                DataSet rowReturned = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_EmployeeJob_GetCompetencesAndJobsByEmployeeJobs", empID);

                if (rowReturned.Tables[0] != null) {
                    // Log entries from this method are tagged GetCompetencesByEmployeeJobs, so
                    // search the logs under that text rather than the method name.
                    Log.Write("R_Job_CompetenceDao.GetCompetencesByEmployeeJobs ", Log.DEBUG);
                    return rowReturned.Tables[0];
                }
                return null;
            }
            catch (SqlException e) {
                Log.Write("R_Job_CompetenceDao.GetCompetencesByEmployeeJobs " + e.ToString(), Log.ERROR);
                return null;
            }

        }

        public List<R_Job_Competence> ListFromEmployeeJobs(int employeeID) {
            // The subquery yields the job IDs of the employee's current jobs: type "EO", EndDate
            // null and IsNotConsolidated false. The && operators join the four restrictions into
            // one conjunction.
            DetachedCriteria jobCriteria = DetachedCriteria.For<R_Employee_Job>()
                                            .SetProjection(Projections.Property("ID.JobID"))
                                            .Add(Restrictions.Eq("Employee", new Orh_Emp_Employee(employeeID)) && Restrictions.Eq("ID.Type", "EO") &&
                                            Restrictions.IsNull("EndDate") && Restrictions.Eq("ID.IsNotConsolidated", false));

            // The subquery runs inside this single SQL statement; an employee with no matching
            // jobs gets an empty list.
            return new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_Competence))
                                        .Add(Subqueries.PropertyIn("ID.Job.ID", jobCriteria))
                                        .List<R_Job_Competence>() as List<R_Job_Competence>;
        }

        /// <summary>
        /// para mostrar competencias req de puesto
        /// </summary>
        public DataTable getCompetencesByJobAreaSorted(int jobID, bool onlyCompulsory) {
            try {
                // jobID and onlyCompulsory are passed by position, so their order must match the
                // procedure's parameter list.
                DataSet rowReturned = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_Job_Competence_getCompetencesByJobAreaSorted", jobID, onlyCompulsory);

                if (rowReturned.Tables[0] != null) {
                    Log.Write("R_Job_CompetenceDao.getCompetencesByJobAreaSorted ", Log.DEBUG);
                    return rowReturned.Tables[0];

                }
                return null;
            }
            catch (SqlException e) {
                Log.Write("R_Job_CompetenceDao.getCompetencesByJobAreaSorted jobID=" + jobID + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Obtiene el nivel máximo requerido entre todos los puestos actuales del empleado
        /// </summary>
        public int? GetMaxLevelRequiredByCurrentEmpJobs(int empID, int compID) {
            // This is the same current-jobs subquery as in ListFromEmployeeJobs and
            // GetJobWithMaxLevelRequiredByCurrentEmpJobs; a change to the rule must be made in all
            // three places.
            DetachedCriteria jobCriteria = DetachedCriteria.For<R_Employee_Job>()
                                           .SetProjection(Projections.Property("ID.JobID"))
                                           .Add(Restrictions.Eq("Employee", new Orh_Emp_Employee(empID)) && Restrictions.Eq("ID.Type", "EO") &&
                                           Restrictions.IsNull("EndDate") && Restrictions.Eq("ID.IsNotConsolidated", false));

            // Takes Max of BasicLevel for compID across the current jobs; UniqueResult gives null
            // when no row matches. For example, current jobs requiring levels 2 and 4 yield 4, and
            // an employee whose current jobs never need compID yields null.
            int? maxLevel = (int?)new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_Competence))
                                       .Add(Restrictions.Eq("ID.Competence", new Orh_Com_Competence(compID)))
                                       .Add(Subqueries.PropertyIn("ID.Job.ID", jobCriteria))
                                       .SetProjection(Projections.Max("BasicLevel"))
                                       .UniqueResult();

            if (maxLevel != null)
                return Convert.ToInt32(maxLevel);
            else
                return null;
        }

        /// <summary>
        /// Obtiene el R_Job_Competence del puesto con nivel máximo requerido entre todos los puestos actuales del empleado
        /// </summary>
        public R_Job_Competence GetJobWithMaxLevelRequiredByCurrentEmpJobs(int empID, int compID) {
            DetachedCriteria jobCriteria = DetachedCriteria.For<R_Employee_Job>()
                                           .SetProjection(Projections.Property("ID.JobID"))
                                           .Add(Restrictions.Eq("Employee", new Orh_Emp_Employee(empID)) && Restrictions.Eq("ID.Type", "EO") &&
                                           Restrictions.IsNull("EndDate") && Restrictions.Eq("ID.IsNotConsolidated", false));

            // Sorts descending on BasicLevel and keeps only the first row, so the returned link
            // has the highest level. With a tie, such as two jobs both at level 4, this query does
            // not fix which of them comes back.
            List<R_Job_Competence> competences = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Job_Competence))
                                        .Add(Restrictions.Eq("ID.Competence", new Orh_Com_Competence(compID)))
                                        .Add(Subqueries.PropertyIn("ID.Job.ID", jobCriteria))
                                        .AddOrder(new Order("BasicLevel", false)) // order desc
                                        .SetFirstResult(0)
                                        .SetMaxResults(1) // take only the row with max basiclevel
                                        .List<R_Job_Competence>() as List<R_Job_Competence>;

            // Null when no current job of the employee requires compID.
            if (competences.Count > 0)
                return competences[0];
            else
                return null;
        }


    }
}

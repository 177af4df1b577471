/*
 * Serves job-offer reads through two channels: NHibernate criteria and named queries on a session
 * taken from a new BurrowFramework instance, and stored procedures run by SqlHelper against the
 * connection string under the "conn" app setting. The criteria methods build detached subqueries
 * over jobs, job centers and employee relations, then test the offer's Job or JobCenter against
 * them with AND. Each matching method calls one stored procedure with the offer id and the
 * employee id and turns its scalar into a nullable int. The class keeps no state of its own, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

using integradbaccess.Domain;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Core;


using System.Configuration;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Data;
using System.Collections;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Dao class for domain object Orh_Job_JobOffer
	/// </summary>
    public class Orh_Job_JobOfferDao :
    GenericDao<Orh_Job_JobOffer, int>, IOrh_Job_JobOfferDao
	{
        /// <summary>
        /// Gets a list of JobOffers by Status
        /// Separated to ensure the correct mapping
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public IList<Orh_Job_JobOffer> GetJobOfferListByStatus(char status)
        {
             // Keeps offers whose Status equals the given char exactly, with the newest
             // PublishDateInternalChannel first.
             return new BurrowFramework().GetSession().
                 CreateCriteria(typeof(Orh_Job_JobOffer)).
                 Add(Restrictions.Eq ("Status",status)).
                 AddOrder(Order.Desc("PublishDateInternalChannel")).
                 List<Orh_Job_JobOffer>();
        }

        /// <summary>
        /// Gets a list of JobOffers by Status, with Publish Date in Internal Channel
        /// already reached
        /// 
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public IList<Orh_Job_JobOffer> GetJobOfferListByStatusByPublishDateInternalNotReached(char status)
        {
            // Le against DateTime.Now keeps offers whose internal-channel publish date is on or
            // before the current local time. With the clock at 10:00, an offer dated 09:59 is
            // returned and one dated 10:01 is not. A row with a null date fails the SQL
            // comparison, so it is dropped.
            IList<Orh_Job_JobOffer> joList = new BurrowFramework().GetSession().
                CreateCriteria(typeof(Orh_Job_JobOffer)).
                Add(Restrictions.Eq ("Status", status)).
                Add(Restrictions.Le("PublishDateInternalChannel", DateTime.Now)).
                AddOrder(Order.Desc("PublishDateInternalChannel")).
                List<Orh_Job_JobOffer>();
                                                    
            // The list is already sorted by PublishDateInternalChannel descending, as in the
            // status-only query.
            return joList;
        }
      
       
        /// <summary>
        /// Gets the job offer names matching the search string, for autocompletion
        /// </summary>
        /// <param name="cadsearch">Cadena de búsqueda</param>
        /// <returns></returns>
        public List<string> GetJobOfferListCompletionListByName(string cadsearch)
        {
         
            // Only SqlException is caught here, so any other exception reaches the caller. An SQL
            // failure returns null rather than an empty list, so callers must test for null.
            try
            {
                // The search string is the procedure's only parameter value, and the procedure
                // does the matching. This method only reshapes what the procedure returns.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetJobOfferListCompletionListByName", cadsearch);
                List<string> resultList = new List<string>();
                // Only the first result table is read, and only the first column of each row. An
                // empty table gives an empty list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A database null becomes an empty string through DBNull.ToString, so it still
                    // adds an entry.
                    resultList.Add(dr[0].ToString());
                }
                // The names keep the order the procedure returned them in; no sorting or
                // de-duplication is done here.
                return resultList;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The mail carries only the exception message. The log line that follows adds the
                // search string and the full exception text.
                MailSend.SendMailErrorOnCatchOnDataAccess(ex.Message);
                // The log is written at ERROR level before null is returned.
                Log.Write("ERROR:  Orh_Job_JobOffer.GetJobOfferListCompletionListByName: cadsearch=" + cadsearch + ex.ToString(), Log.ERROR);
                // Returning null here differs from GetJobOfferListByNameByMatchingEmployee, which
                // returns an empty list when it fails.
                return null;
            }
        }

        /// <summary>
        /// Gets the JobOffers considering the searching string
        /// </summary>
        /// <param name="cadsearch">Cadena de Búsqueda</param>
        /// <returns></returns>
        public List<Orh_Job_JobOffer> GetJobOfferListByName(string cadsearch)
        {
                // The subquery selects the IDs of Orh_Job_Job rows whose Name contains the search
                // string anywhere, like SQL LIKE '%text%'. For example, "dev" matches "Senior
                // Developer".
                DetachedCriteria criteriaJ =
                    DetachedCriteria.For<Orh_Job_Job>().SetProjection(Projections.Property("ID")).Add
                    (Restrictions.Like("Name",
                    cadsearch, MatchMode.Anywhere));

                // The outer query runs on offers, and the job-name subquery is tested against each
                // offer's Job.
                ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(
                    typeof(Orh_Job_JobOffer));
                // PropertyIn compares the offer's Job association with the projected job IDs. It
                // therefore relies on Job being mapped by that ID.
                criteria.Add(Subqueries.PropertyIn("Job", criteriaJ));
                // Adds a second condition with AND: only offers with Status 'A' are kept.
                criteria.Add(Restrictions.Eq("Status", 'A'));
   
                // There is no ordering, so the order of results depends on the database.
                return criteria.List<Orh_Job_JobOffer>() as List<Orh_Job_JobOffer>;

        }



        /// <summary>
        /// Gets the JobOffers preferedby an employee
        /// </summary>
        /// <param name="emp">Employee</param>
        /// <returns></returns>
        public List<Orh_Job_JobOffer> GetJobOfferListPreferedByEmployee(Orh_Emp_Employee emp)
        {

            // Selects the Job of each R_JobOffer_Employee row that links this employee with
            // RelationType 'I'. The projection is the Job property, not an ID, so the outer test
            // compares associations.
            DetachedCriteria criteriaT =
                DetachedCriteria.For<R_JobOffer_Employee>().SetProjection
                (Projections.Property("Job")).Add
                (Restrictions.Eq("Employee",
                emp)).Add(Restrictions.Eq("RelationType", 'I'));

            // Unlike the name searches, this query has no Status filter, so offers in any status
            // are returned.
            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(
                typeof(Orh_Job_JobOffer));
            // An offer is kept when its Job appears among the jobs related to the employee.
            criteria.Add(Subqueries.PropertyIn("Job", criteriaT));
            
            // The results are not ordered.
            return criteria.List<Orh_Job_JobOffer>() as List<Orh_Job_JobOffer>;
        }

        /// <summary>
        /// Gets a list of JobOffers prefered by the Employee considering the seach string
        /// </summary>
        /// <param name="emp">Employee</param>
        /// <param name="cadsearch">Cadena de Búsqueda</param>
        /// <returns></returns>
        public List<Orh_Job_JobOffer> GetJobOfferListPreferedByEmployeeByName(Orh_Emp_Employee emp, string cadsearch)
        {

            // This is the same employee-relation subquery as in GetJobOfferListPreferedByEmployee:
            // jobs linked to the employee with RelationType 'I'.
            DetachedCriteria criteriaT =
                DetachedCriteria.For<R_JobOffer_Employee>().SetProjection
                (Projections.Property("Job")).Add
                (Restrictions.Eq("Employee",
                emp)).Add(Restrictions.Eq("RelationType", 'I'));

            // This is the same job-name subquery as in GetJobOfferListByName, matching the search
            // string anywhere in the name.
            DetachedCriteria criteriaJ =
                DetachedCriteria.For<Orh_Job_Job>().SetProjection(Projections.Property("ID")).Add
                (Restrictions.Like("Name",
                cadsearch, MatchMode.Anywhere));


            // As in GetJobOfferListPreferedByEmployee, no Status filter is applied.
            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(
                typeof(Orh_Job_JobOffer));
            // The two PropertyIn tests combine with AND. An offer qualifies only if its job is
            // both linked to the employee and matches the name.
            criteria.Add(Subqueries.PropertyIn("Job", criteriaT));

            // With an empty search string the LIKE pattern matches every non-null job name. The
            // result then narrows to the employee-relation test alone.
            criteria.Add(Subqueries.PropertyIn("Job", criteriaJ));

            // The results are not ordered.
            return criteria.List<Orh_Job_JobOffer>() as List<Orh_Job_JobOffer>;
        }

     


        /// <summary>
        ///  Gets the list of JobOffers filtered by Name and BusinessUnit
        ///  Only JobOffers marked as ACTIVE
        /// </summary>
        /// <param name="cadsearch"></param>
        /// <param name="busUnit"></param>
        /// <returns></returns>
        public List<Orh_Job_JobOffer> GetJobOfferListByNameByBusinessUnit(string cadsearch, Gen_AdministrationItem busUnit)
        {
            // This is the job-name subquery: IDs of jobs whose Name contains the search string
            // anywhere.
            DetachedCriteria criteriaJ =
                DetachedCriteria.For<Orh_Job_Job>().SetProjection(Projections.Property("ID")).Add
                (Restrictions.Like("Name",
                cadsearch, MatchMode.Anywhere));

            // Selects the IDs of Orh_Job_JobCenter rows whose Division equals the given business
            // unit.
            DetachedCriteria criteriaBU =
            DetachedCriteria.For<Orh_Job_JobCenter>().SetProjection(Projections.Property("ID")).Add
            (Restrictions.Eq("Division",
            busUnit));

            // All three conditions below apply together with AND: job name, job center division
            // and Status 'A'.
            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(
                typeof(Orh_Job_JobOffer));
            criteria.Add(Subqueries.PropertyIn("Job", criteriaJ));
            // Tests the offer's JobCenter against the job-center IDs found for the business unit.
            criteria.Add(Subqueries.PropertyIn("JobCenter", criteriaBU));

            // Only offers with Status 'A' remain.
            criteria.Add(Restrictions.Eq("Status", 'A'));

            // The results are not ordered.
            return criteria.List<Orh_Job_JobOffer>() as List<Orh_Job_JobOffer>;

        }

       
        /// <summary>
        /// Returns the matching between the the job offer and the employee's business unit
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtBusinessUnit(int offerID, int employeeID)
        {
            // The matching methods below share one pattern: one stored procedure call, a nullable
            // int result, and null on any failure.
            try 
            {
                // The procedure receives offerID and then employeeID as positional parameter
                // values.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeBusinessUnit", new object[] { offerID, employeeID });
                // This debug line is written only after the call returns without an exception.
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtBusinessUnit offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                // A null or DBNull scalar maps to null. Otherwise Convert.ToInt32 converts the
                // value; for a decimal it rounds to even, so 87.5 gives 88 and 86.5 gives 86.
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Every exception type is caught here. A failure and a missing value therefore
                // both yield null to the caller.
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtBusinessUnit: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the the job offer and the employee's functional area
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtFunctionalArea(int offerID, int employeeID)
        {
            // This follows the same pattern as the business-unit method, for the functional area.
            try
            {
                // The functional-area procedure takes the offer id and then the employee id.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeFunctionalArea", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtFunctionalArea offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                // A null or DBNull result gives null; any other value goes through
                // Convert.ToInt32.
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtFunctionalArea: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the job and the employee according his/her countries
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtCountry(int offerID, int employeeID)
        {
            // This follows the same pattern, for country matching.
            try
            {
                // The country procedure takes the offer id and then the employee id.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeCountry", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtCountry offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtCountry: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the the job offer and the employee over its qualifications
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtQualifications(int offerID, int employeeID)
        {
            // This follows the same pattern, for qualification matching.
            try
            {
                // The qualifications procedure takes the offer id and then the employee id.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeQualifications", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtQualifications offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtQualifications: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the job and the employee experience
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtExperience(int offerID, int employeeID)
        {
            // This follows the same pattern, for experience matching.
            try
            {
                // The experience procedure takes the offer id and then the employee id.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeExperience", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtExperience offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtExperience: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the job offer and the employee over ILevel and IType
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtLevelAndType(int offerID, int employeeID)
        {
            // This follows the same pattern, for matching by level and type.
            try
            {
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeByLevelAndType", new object[] { offerID, employeeID });
                // Both the debug and the error log lines here use the label
                // GetMatchVacancyEmployeeByLevelAndType, not the method name. Search the logs by
                // that label.
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchVacancyEmployeeByLevelAndType offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchVacancyEmployeeByLevelAndType: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between job offer and employee over competences
        /// </summary> 
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeAtCompetences(int offerID, int employeeID)
        {
            // This follows the same pattern, for competence matching.
            try
            {
                // The competences procedure takes the offer id and then the employee id.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeCompetences", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtCompetences offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeAtCompetences: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching between the the job offer and the employee
        /// </summary>
        /// <param name="offerID"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public int? GetMatchingBetweenJobOfferAndEmployeeTotal(int offerID, int employeeID)
        {
            // This follows the same pattern for the total match.
            try
            {
                // The total comes from its own procedure call. This code does not combine the
                // results of the other matching methods.
                object oIntResult = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_JobOffer_GetMatchVacancyEmployeeTotal", new object[] { offerID, employeeID });
                Log.Write("DEBUG: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeTotal offerID=" + offerID + " employeeID=" + employeeID, Log.DEBUG);
                if (oIntResult != null && oIntResult != DBNull.Value)
                    return Convert.ToInt32(oIntResult);
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR: Orh_Job_JobOfferDao.GetMatchingBetweenJobOfferAndEmployeeTotal: offerID=" + offerID + " employeeID=" + employeeID + " " + ex.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        ///  Gets a list of JobOffers filtered by the search string and the employee considering
        ///  the job offermatching percentage
        /// </summary>
        /// <param name="cadsearch">Cadenea de Búsqueda</param>
        /// <param name="employeeID">Employee</param>
        /// <returns></returns>
        public List<Orh_Job_JobOffer> GetJobOfferListByNameByMatchingEmployee(string cadsearch, int employeeID)
        {

            // Any exception is caught below, and an empty list is returned instead of null.
            try
            {
                // The named query "ListByNameByMatchingEmployee" is looked up by name in the
                // NHibernate mappings. Renaming it there breaks this call at run time.
                IQuery q = new BurrowFramework().GetSession().GetNamedQuery("ListByNameByMatchingEmployee");

                // The parameter names cadsearch and empid must match the names declared in that
                // named query.
                q.SetString("cadsearch", cadsearch);
                q.SetInt32("empid", employeeID);
                // The order and filtering of results come entirely from the named query.
                return q.List<Orh_Job_JobOffer>() as List<Orh_Job_JobOffer>;
            }
            catch(Exception ex)
            {
                // The error text records the search string, the employee id and the full
                // exception.
                string error = "Orh_Job_JobOfferDao.ListByNameByMatchingEmployee cadsearch=" + cadsearch.ToString() + " employeeID=" + employeeID.ToString() +"  " +  ex.ToString();
                Log.Write(error, Log.ERROR);
                // The empty list means callers see "no offers" instead of an error.
                return new List<Orh_Job_JobOffer>();
            }
                       
        }

    }

    
}

/*
 * Reads and changes competence-area records in two ways: NHibernate criteria and named queries on
 * the Burrow session, and stored procedures run through SqlHelper with the connection string from
 * the "conn" app setting. The criteria methods either build a filter and pass it, together with a
 * fetch-mode map, to ListByCriteria from GenericDao, or run a projection directly. The
 * stored-procedure methods first join a list of id strings into one comma-separated argument. Some
 * methods catch failures, log them and return false, an empty list or null, while the plain
 * criteria methods let exceptions propagate.
 */
using System;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Web;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Configuration;

namespace integradbaccess.DataAccess
{
    public class Orh_Com_CompetenceAreaDao : GenericDao<Orh_Com_CompetenceArea, int>, IOrh_Com_CompetenceAreaDao
    {
        /// <summary>
        /// Takes a Max projection over ID, so with areas whose IDs are 3, 7 and 12 the result is
        /// 12.
        /// </summary>
        public int GetCompetenceAreaLastID()
        {
            int? totalInt = (int?)new BurrowFramework().GetSession().
                                               CreateCriteria(typeof(Orh_Com_CompetenceArea)).
                                               SetProjection(Projections.Max("ID")).
                                               UniqueResult();

            // Max over an empty table comes back as null from UniqueResult, which is why the
            // result is cast to int? and mapped to 0.
            if (totalInt == null)
            {
                return 0;
            }

            return (int)totalInt;
        }

        /// <summary>
        /// Returns the areas that have at least one competence in the given status: the detached
        /// subquery selects the Area of each matching competence, and PropertyIn keeps the areas
        /// whose ID is among them.
        /// </summary>
        public List<Orh_Com_CompetenceArea> ListAreasByCompetenceStatus(char cStatus)
        {
            Dictionary<string, FetchMode> fetchModes = new Dictionary<string, FetchMode>();
            // The map is keyed by property path and handed to ListByCriteria, here asking for "ID"
            // to be fetched with a join.
            fetchModes.Add("ID", FetchMode.Join);

            DetachedCriteria dCare = DetachedCriteria.For<Orh_Com_Competence>()
                                                     .SetProjection(Projections.Property("Area"))
                                                     .Add(Restrictions.Eq("Status", cStatus));

            return ListByCriteria(fetchModes, Subqueries.PropertyIn("ID", dCare));
        }

        /// <summary>
        /// Filters on the area's own Status, unlike ListAreasByCompetenceStatus, which filters on
        /// its competences.
        /// </summary>
        public List<Orh_Com_CompetenceArea> ListByStatus(char cStatus)
        {
            Dictionary<string, FetchMode> fetchModes = new Dictionary<string, FetchMode>();
            fetchModes.Add("ID", FetchMode.Join);

            return ListByCriteria(fetchModes, Restrictions.Eq("Status", cStatus));
        }

        /// <summary>
        /// Returns true when the stored procedure runs and false when a SqlException is caught and
        /// logged; any other exception propagates.
        /// </summary>
        public bool ChangeStatusAllAreasAndCompetencesDescendants(List<string> areaIdsList, char status)
        {
            string areaIds = "";

            foreach (string areaId in areaIdsList)
            {
                areaIds += areaId + ",";
            }

            // Drops the trailing comma, so ["4", "9"] becomes "4,9," and then "4,9"; an empty list
            // leaves an empty string, which is still sent to the procedure.
            if (areaIds.Length > 0)
            {
                areaIds = areaIds.Remove(areaIds.Length - 1);
            }

            try
            {

                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_CompetenceArea_ChangeStatusAllAreasAndCompetencesDescendants", areaIds, status);

                return true;
            }
            catch (SqlException sqlex)
            {

                Log.Write("Orh_Com_CompetenceDao.ChangeStatusAllAreasAndCompetencesDescendants " + areaIdsList + " " + sqlex.ToString(), Log.ERROR);

                return false;
            }
        }

        /// <summary>
        /// Runs the named query with offerID and loads an area for the first column of each row, so
        /// it does one Load per returned row; any exception is logged and yields an empty list.
        /// </summary>
        public List<Orh_Com_CompetenceArea> ListCompetenceAreasByOffer(int offerID)
        {
            try
            {

                List<Orh_Com_CompetenceArea> competenceAreas = new List<Orh_Com_CompetenceArea>();
                IQuery query = new BurrowFramework().GetSession().GetNamedQuery("ListCompetenceAreasByOffer");
                query.SetInt32("offerID", offerID);
                IList result = query.List();

                // Each row is expected as an object array whose first element converts to an area
                // id.
                foreach (object[] objArray in result)
                {
                    competenceAreas.Add(new Orh_Com_CompetenceAreaDao().Load(Convert.ToInt32(objArray[0])));
                }

                return competenceAreas;
            }
            catch (Exception err)
            {
                string message = "Orh_Emp_EmployeeDao.ListCompetenceAreasByOffer. offerID=" + offerID.ToString() + "  " + err.ToString();
                Log.Write(message, Log.ERROR);
                return new List<Orh_Com_CompetenceArea>();
            }
        }

        /// <summary>
        /// Sends the joined ids to the stored procedure and returns the first table of the result;
        /// a SqlException is logged and yields null.
        /// </summary>
        public DataTable GetCompetencesUsedInEmpsOrJobProfileByAreaIds(List<string> areaIDs)
        {
            try
            {
                string strAreaIds = "";
                foreach (string areaID in areaIDs)
                {
                    strAreaIds += areaID + ",";
                }
                if (strAreaIds.Length > 0)
                {
                    strAreaIds = strAreaIds.Remove(strAreaIds.Length - 1);
                }

                DataSet dsResult = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_CompetenceArea_GetCompetencesUsedInEmpsOrJobProfile", strAreaIds);

                if (dsResult.Tables[0] != null)
                {
                    Log.Write(string.Format("Orh_Com_CompetenceAreaDao.GetCompetencesUsedInEmpsOrJobProfileByAreaIds"), Log.DEBUG);
                    return dsResult.Tables[0];
                }
                else
                {
                    return null;
                }

            }
            catch (SqlException ex)
            {
                Log.Write(string.Format("Orh_Com_CompetenceAreaDao.GetCompetencesUsedInEmpsOrJobProfileByAreaIds {0} {1}", areaIDs, ex.ToString()), Log.ERROR);
                return null;
            }
        }
    }
}

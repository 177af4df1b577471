/*
 * Queries competences through the inherited generic DAO and the Burrow NHibernate session. Lookups
 * run by status, by an area together with its direct child areas, and by technical or
 * non-technical area; two more return the highest id and a distinct count per status. Area filters
 * are DetachedCriteria subqueries over Orh_Com_CompetenceArea ids, combined with the Status test
 * through And/Or before being passed to ListByCriteria, in most cases with an eager fetch map on
 * "ID". Two chart methods return the first table of a command run by SqlHelper on the "conn"
 * connection string. One method runs a named HQL query and reloads each competence by id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

using NHibernate;
using NHibernate.Criterion;


using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Com_CompetenceDao : integradbaccess.Core.GenericDao<Orh_Com_Competence, int>, IOrh_Com_CompetenceDao
    {
        public int GetCompetenceLastID()
        {
            // Max over an empty table yields null, so the projection is read as int? and an empty
            // table returns 0; e.g. ids 1, 5 and 9 give 9.
            System.Nullable<int> lastID = (System.Nullable<int>)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Com_Competence))
                .SetProjection(Projections.Max("ID"))
                .UniqueResult();

            if (!lastID.HasValue)
            {
                return 0;
            }
            else
            {
                return lastID.Value;
            }
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListByStatus(char cStatus)
        {
            Dictionary<string, FetchMode> ht = new Dictionary<string, FetchMode>();
            // The fetch map passed to ListByCriteria holds only the key "ID" in eager mode; the
            // status and area lists here build the same map.
            ht.Add("ID", FetchMode.Eager);

            return ListByCriteria(ht, Expression.Eq("Status", cStatus));               
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListByStatusNoTechnicalArea(char cStatus)
        {
            // An area counts as non-technical when IsTechnical is null or false; the || operator
            // on two criteria produces an SQL OR.
            DetachedCriteria detachedCriteria = DetachedCriteria.For(typeof(Orh_Com_CompetenceArea))
                .SetProjection(Projections.Property("ID"))
                .Add(Expression.IsNull("IsTechnical") || Expression.Eq("IsTechnical", false));

            Dictionary<string, FetchMode> ht = new Dictionary<string, FetchMode>();
            ht.Add("ID", FetchMode.Eager);

            // The && operator joins the status test and the area subquery into an SQL AND; a
            // competence whose Area is null never passes the IN test.
            return ListByCriteria(ht, Expression.Eq("Status", cStatus) && Subqueries.PropertyIn("Area", (detachedCriteria)));
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListByArea(int areaID)
        {
            Dictionary<string, FetchMode> ht = new Dictionary<string, FetchMode>();
            ht.Add("ID", FetchMode.Eager);

            // The area entity is loaded so that it can be compared both to a competence's Area and
            // to a child area's Parent.
            Orh_Com_CompetenceArea competenceArea = new Orh_Com_CompetenceAreaDao().Load(areaID);

            // Only direct children of the area are selected. E.g. area 3 with children 7 and 8
            // lists competences in areas 3, 7 and 8, but not those in a child of 7.
            DetachedCriteria childCriteria = DetachedCriteria.For(typeof(Orh_Com_CompetenceArea))
                .SetProjection(Projections.Property("ID"))
                .Add(Expression.Eq("Parent", (competenceArea)));

            return ListByCriteria(ht, Expression.Or(Expression.Eq("Area", competenceArea), Subqueries.PropertyIn("Area", childCriteria)));
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListByAreaByStatus(int areaID, char cStatus)
        {
            Dictionary<string, FetchMode> ht = new Dictionary<string, FetchMode>();
            ht.Add("ID", FetchMode.Eager);

            Orh_Com_CompetenceArea competenceArea = new Orh_Com_CompetenceAreaDao().Load(areaID);

            DetachedCriteria childCriteria = DetachedCriteria.For(typeof(Orh_Com_CompetenceArea))
                .SetProjection(Projections.Property("ID"))
                .Add(Expression.Eq("Parent", (competenceArea)));

            // Uses the same area test as ListByArea and also requires the given status.
            return ListByCriteria(ht, Expression.And(Expression.Eq("Status", cStatus), Expression.Or(Expression.Eq("Area", competenceArea), Subqueries.PropertyIn("Area", childCriteria))));
        }

        /// <summary>
        /// Obtiene el número de competencias que tienen o no formación por Status
        /// Status: Y- Tiene que formar, N- Ya ha sido formada
        /// </summary>
	    public int GetNumCompetencesByStatus(char cStatus)
	    {	

		    // CountDistinct on ID counts the matching competences; a status with no matching rows
		    // gives 0.
		    return (int)new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Com_Competence))
            .Add(Expression.Eq("Status", cStatus))
            .SetProjection(Projections.CountDistinct("ID"))
            .UniqueResult();		
	    }

        public DataTable getBubbleChartGapsInfo()
        {
            try
            {
                // Returns the first table produced by I_Competences_CalculateGapsInfo on the
                // "conn" connection. A SqlException is logged and gives null; other exceptions
                // propagate.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Competences_CalculateGapsInfo");

                if (ds.Tables[0] == null)
                {
                    return null;
                }

                Log.Write("Orh_Com_CompetenceDao.getBubbleChartGapsInfo", Log.DEBUG);

                return ds.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Com_CompetenceDao.getBubbleChartGapsInfo" + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        public DataTable getBubbleChartGapsInfoSecondVersion()
        {
            try
            {
                // Follows the same pattern as getBubbleChartGapsInfo but runs
                // I_Competences_CalculateGapsInfoSecondVersion.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Competences_CalculateGapsInfoSecondVersion");

                if (ds.Tables[0] == null)
                {
                    return null;
                }

                Log.Write("Orh_Com_CompetenceDao.getBubbleChartGapsInfoSecondVersion", Log.DEBUG);

                return ds.Tables[0];
            }
            catch (SqlException exc)
            {
                Log.Write("Orh_Com_CompetenceDao.getBubbleChartGapsInfoSecondVersion" + exc.ToString(), Log.ERROR);
                return null;
            }
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListCompetenceByAreaByOffer(int areaID, int offerID)
        {
            try
            {
                List<Orh_Com_Competence> competenceList = new List<Orh_Com_Competence>();

                // The named query binds areaID and offerID, and its rows come back as object
                // arrays.
                IQuery q = new BurrowFramework().GetSession().GetNamedQuery("ListCompetenceByAreaByOffer");
                q.SetInt32("areaID", areaID);
                q.SetInt32("offerID", offerID);

                IList resultado = q.List();

                foreach (object orh_Com_Competence in resultado)
                {
                    // Column 0 of each row is taken as a competence id, and that competence is
                    // loaded by a separate Load call per row, keeping the query's row order.
                    competenceList.Add(new Orh_Com_CompetenceDao().Load(Convert.ToInt32(((object[])orh_Com_Competence)[0])));
                }

                return competenceList;
            }
            catch (Exception exc)
            {
                // Any failure, including one inside the per-row loads, is logged with both ids and
                // returns an empty list, so a caller sees the same result as for no matches.
                string msg = "Orh_Emp_EmployeeDao.ListCompetenceByAreaByOffer. areaID=" + areaID.ToString() + " offerID=" + offerID.ToString() + "  " + exc.ToString();
                Log.Write(msg, Log.ERROR);
                return new List<Orh_Com_Competence>();
            }
        }

        public List<integradbaccess.Domain.Orh_Com_Competence> ListParentAreaIsTechnical()
        {
            // Only areas whose IsTechnical is exactly true qualify; areas with null or false are
            // left out, the opposite of the area test in ListByStatusNoTechnicalArea.
            DetachedCriteria detachedCriteria = DetachedCriteria.For(typeof(Orh_Com_CompetenceArea))
                    .SetProjection(Projections.Property("ID"))
                    .Add(Expression.Eq("IsTechnical", true));

            // This overload gets neither a fetch map nor a status filter, so competences of every
            // status are returned.
            return ListByCriteria(Subqueries.PropertyIn("Area", detachedCriteria));
        }
    }
}

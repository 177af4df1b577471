using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for R_Competence_CourseDao.
    /// </summary>
    public class R_Competence_CourseDao : GenericDao<R_Competence_Course, R_Competence_Course.DomainObjectID>, IR_Competence_CourseDao
    {
        /// <summary>
        /// Gets all R_Competence_Course related with the competence passed by parameter.
        /// </summary>
        /// <param name="competenceID">The competence indetifier</param>
        /// <returns>A List with all R_Competence_Course for competence with indetifier in the parameter.</returns>
        public List<R_Competence_Course> GetCoursesByCompetenceID(int competenceID)
        {
            try
            {
                // Courses are fetched in the same query to avoid one extra query per link.
                return NHibernateSession.CreateCriteria(typeof(R_Competence_Course))
                    .Add(Expression.Eq("ID.CompId", competenceID)).SetFetchMode("Course", FetchMode.Eager).List<R_Competence_Course>() as List<R_Competence_Course>;
            }
            catch (Exception ex)
            {
                // Any exception, not only SQL ones, is logged and an empty list is returned, so a
                // failure looks like a competence with no courses.
                Log.Write("R_Competence_CourseDao.GetCoursesByCompetenceID() " +
                    "compID=" + competenceID.ToString() + ex.ToString(), Log.ERROR);
                return new List<R_Competence_Course>();
            }
        }

        /// <summary>
        /// Gets a datatable with the basic information of the courses related with the competence.
        /// </summary>
        /// <param name="competenceID">The competence identifier</param>
        /// <returns>a datatable with the basic information of the courses related with the competence</returns>
        public DataTable GetR_Competence_CourseBasicDataByCompetenceID(int competenceID)
        {
            try
            {
                string connectionString = ConfigurationManager.AppSettings["conn"];
                DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_R_Competence_Course_BasicDataByCompetenceID", competenceID);
                // Returns the first table only; null means either no table or an exception.
                if (ds.Tables[0] != null)
                {
                    Log.Write("R_Competence_CourseDao.GetR_Competence_CourseBasicDataByCompetenceID " +
						"competenceID=" + competenceID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                // This message names the method differently from the method itself, so log
                // searches must use this text.
                Log.Write("R_Competence_CourseDao.GetR_Competence_CourseBasicInfoDataByCompetenceID: " + 
					"competenceID=" + competenceID.ToString() + " " +
					ex.ToString(), Log.ERROR);
                return null;
            }

        }

    }
}

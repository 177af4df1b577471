using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using NHibernate;
using NHibernate.Criterion; 
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Clase de acceso a datos para la entidad R_Job_Qualification.
    /// </summary>
    public class R_Job_QualificationDao
    : GenericDao<R_Job_Qualification, R_Job_Qualification.DomainObjectID>, IR_Job_QualificationDao
    {

        #region Methods

        /// <summary>
        /// Obtiene una lista de Titulaciones asociadas a un puesto 
        /// </summary>
        public List<R_Job_Qualification> ListByJob(int jobID)
        {
            // Eager fetch of the identifier loads its associations in the same query rather than
            // lazily per row.
            Dictionary<string, FetchMode> lazyRelations = new Dictionary<string, FetchMode>();
            lazyRelations.Add("ID", FetchMode.Eager);

            // Filters on the job part of the composite identifier; a job with no qualifications
            // gives an empty list.
            return this.ListByCriteria(lazyRelations, Restrictions.Eq("ID.JobID", jobID));  
        }

        public DataTable GetQualificationsSummaryByJob(int jobID)
        {
            try
            {
                // The stored procedure takes the job ID and a password argument in this order; the
                // connection string comes from the "conn" app setting, the password from
                // "qualificationsSummaryPwd".
                DataSet results = SqlHelper.ExecuteDataset( ConfigurationManager.AppSettings["conn"], 
                                                            "I_R_Job_Qualification_GetQualificationsSummaryByJob",
                                                            jobID, ConfigurationManager.AppSettings["qualificationsSummaryPwd"]);
                // The method returns null both when there is no first table and when a SQL error
                // occurs, so callers must handle null rather than an empty table.
                if (results.Tables[0]!=null)
                {
                    Log.Write("R_Job_QualificationDao.GetQualificationsSummaryByJob: jobID=" + jobID, Log.DEBUG);
                    return results.Tables[0];
                }

                return null;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; any other exception reaches the caller.
                Log.Write("R_Job_QualificationDao.GetQualificationsSummaryByJob: jobID=" + jobID + "ex=" + ex.Message, Log.ERROR);
                return null;
            }
        }

        #endregion

    }// end R_Job_QualificationDao
}

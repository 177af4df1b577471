/*
 * Queries R_Job_CareerPath links by their source job or by their target job through
 * GenericDao.ListByCriteria, each time asking for the composite ID to be fetched eagerly.
 */
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate.Criterion;
namespace integradbaccess.DataAccess
{
    public class R_Job_CareerPathDao : GenericDao<R_Job_CareerPath, R_Job_CareerPath.DomainObjectID>,IR_Job_CareerPathDao
    {

        public List<R_Job_CareerPath> ListBySourceJob(Orh_Job_Job job)
        {
            // Each call builds its own one-entry fetch-mode map, so the two methods differ only in
            // which job property they restrict.
            Dictionary<string, NHibernate.FetchMode> FetchModeArray = new Dictionary<string, NHibernate.FetchMode>();
            FetchModeArray.Add("ID", NHibernate.FetchMode.Eager);

            return ListByCriteria(FetchModeArray, Restrictions.Eq(R_Job_CareerPath.Properties.SourceJob, job));
        }

        public List<R_Job_CareerPath> ListByTargetJob(Orh_Job_Job job)
        {
            Dictionary<string, NHibernate.FetchMode> FetchModeArray = new Dictionary<string, NHibernate.FetchMode>();
            FetchModeArray.Add("ID", NHibernate.FetchMode.Eager);

            return ListByCriteria( FetchModeArray, Restrictions.Eq(R_Job_CareerPath.Properties.TargetJob, job));
        }

        
    }
}

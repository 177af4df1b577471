using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using System.Data.SqlClient;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Orh_Job_JobOfferTestStage table.    
    /// </summary>
    public class Orh_Job_JobOfferTestStageDao : GenericDao<Orh_Job_JobOfferTestStage, int>, IOrh_Job_JobOfferTestStageDao
    {     
        
    }
}

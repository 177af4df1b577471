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
    /// Summary description for Orh_Com_LearningPlanCompetenceDao.
    /// </summary>
    public class Orh_Com_LearningPlanCompetenceDao : GenericDao<Orh_Com_LearningPlanCompetence, int>, IOrh_Com_LearningPlanCompetenceDao       
    {

    }
}

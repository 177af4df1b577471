using System.Data.SqlClient;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Orh_Com_LearningPlanObjective table.
    /// </summary>
    public class Orh_Com_LearningPlanObjectiveDao : GenericDao<Orh_Com_LearningPlanObjective, int>, IOrh_Com_LearningPlanObjectiveDao
    {

    }
}

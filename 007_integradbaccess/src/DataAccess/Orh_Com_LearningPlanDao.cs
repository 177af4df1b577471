/*
 * Data access for Orh_Com_LearningPlan with int keys; all behavior comes from GenericDao.
 */
using NHibernate;
using NHibernate.Burrow;

using integradbaccess.Domain;


namespace integradbaccess.DataAccess
{
	public class Orh_Com_LearningPlanDao : integradbaccess.Core.GenericDao<Orh_Com_LearningPlan, int>, IOrh_Com_LearningPlanDao
	{
	}
}

using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Job_JobOfferTestStageEvaluation
	/// </summary>
	public class Orh_Job_JobOfferTestStageEvaluationDao : integradbaccess.Core.GenericDao<Orh_Job_JobOfferTestStageEvaluation, int>, IOrh_Job_JobOfferTestStageEvaluationDao
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public Orh_Job_JobOfferTestStageEvaluationDao() {}
		#endregion


	}		
}

namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobOfferTestStageEvaluationDao : IGenericDao<Orh_Job_JobOfferTestStageEvaluation, int>
    {
    }
}

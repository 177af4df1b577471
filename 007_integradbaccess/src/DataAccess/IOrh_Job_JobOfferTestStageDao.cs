namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobOfferTestStageDao : IGenericDao<Orh_Job_JobOfferTestStage, int>
    {
    }
}

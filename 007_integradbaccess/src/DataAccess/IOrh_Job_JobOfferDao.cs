namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Job_JobOfferDao : IGenericDao<Orh_Job_JobOffer, int>
    {
    }
}

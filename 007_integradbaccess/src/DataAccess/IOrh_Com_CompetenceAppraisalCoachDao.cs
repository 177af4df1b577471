namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceAppraisalCoachDao : IGenericDao<Orh_Com_CompetenceAppraisalCoach, int>
    {
    }
}

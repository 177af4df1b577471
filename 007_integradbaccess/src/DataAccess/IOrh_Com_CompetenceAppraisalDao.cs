namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceAppraisalDao : IGenericDao<Orh_Com_CompetenceAppraisal, int>
    {
    }
}

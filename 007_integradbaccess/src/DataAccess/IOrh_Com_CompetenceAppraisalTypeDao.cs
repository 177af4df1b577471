namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceAppraisalTypeDao : IGenericDao<Orh_Com_CompetenceAppraisalType, int>
    {
    }
}

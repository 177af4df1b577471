namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceIndicatorDao : IGenericDao<Orh_Com_CompetenceIndicator, int>
    {
    }
}

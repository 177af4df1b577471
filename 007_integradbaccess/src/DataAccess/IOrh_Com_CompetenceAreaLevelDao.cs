namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceAreaLevelDao : IGenericDao<Orh_Com_CompetenceAreaLevel, int>
    {
    }
}

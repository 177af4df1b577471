namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceLevelDao : IGenericDao<Orh_Com_CompetenceLevel, int>
    {
    }
}

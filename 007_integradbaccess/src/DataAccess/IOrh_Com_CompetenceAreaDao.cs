namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceAreaDao : IGenericDao<Orh_Com_CompetenceArea, int>
    {
    }
}

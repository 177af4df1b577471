namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_CompetenceDao : IGenericDao<Orh_Com_Competence, int>
    {
    }
}

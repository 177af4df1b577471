namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_HomepageDao : IGenericDao<Gen_Homepage, int>
    {
    }
}

namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_CompanyDao : IGenericDao<Gen_Company, int>
    {
    }
}
